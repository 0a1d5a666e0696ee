/*
 * Exercises the page end to end through Browser. Each test opens its own Browser and so its own
 * session, while the "host" collection shares one running Host among all of them. The tests cover
 * the starting balances, payments that commit, payments that must leave both balances as they
 * started, reset, an unreachable root URL, and removing the accounts.
 */
using Xunit;

/// <summary>
/// The page's jobs, each through nginx and the FastCGI server against the application server stand-in.
/// </summary>
[Collection("host")]
public class ClientPageTests
{
	[Fact]
	public void OpeningThePageCreatesBothAccounts()
	{
		Browser browser = new Browser();

		Assert.Equal(Host.ROOT_URL, browser.Value("txtWaspRootUrl"));
		// Loading the page alone sets up both accounts at these starting balances.
		Assert.Equal("10000000", browser.Value("txtCorleoneBalance"));
		Assert.Equal("15000", browser.Value("txtTattagliaBalance"));
		Assert.True(browser.Enabled("cmdPayWorkDebts") && browser.Enabled("cmdPayOtherDebts") && browser.Enabled("cmdClean"));
	}

	[Fact]
	public void ResetStartsTheAccountsAgain()
	{
		Browser browser = new Browser();
		// The balances are changed first, so the assertions below show Reset restoring them rather
		// than just leaving them alone.
		browser.Press("cmdPayWorkDebts", "txtWorkAmount1", "100", "txtWorkAmount2", "200", "txtWorkAmount3", "300");
		browser.Press("cmdReset");

		Assert.Equal("", browser.Message);
		Assert.Equal("10000000", browser.Value("txtCorleoneBalance"));
		Assert.Equal("15000", browser.Value("txtTattagliaBalance"));
	}

	[Fact]
	public void ResetWithARootUrlThatNothingAnswersAsksForACorrectOne()
	{
		Browser browser = new Browser();
		// Nothing is expected to answer on port 9, so the page should ask for a new root URL and
		// disable both pay buttons.
		browser.Press("cmdReset", "txtWaspRootUrl", "http://localhost:9/wasp");

		Assert.Contains("Please enter correct URL for WASP root and reset the demo.", browser.Message);
		Assert.False(browser.Enabled("cmdPayWorkDebts") || browser.Enabled("cmdPayOtherDebts"));
	}

	[Fact]
	public void PayingWorkDebtsMovesTheirSumAndCommits()
	{
		Browser browser = new Browser();
		// The amounts total 3000 + 1500 + 5000 = 9500, which moves from the txtTattagliaBalance
		// account to the txtCorleoneBalance account: 15000 - 9500 = 5500 and 10000000 + 9500 =
		// 10009500.
		browser.Press("cmdPayWorkDebts", "txtWorkAmount1", "3000", "txtWorkAmount2", "1500", "txtWorkAmount3", "5000");

		Assert.Equal("", browser.Message);
		Assert.Equal("10009500", browser.Value("txtCorleoneBalance"));
		Assert.Equal("5500", browser.Value("txtTattagliaBalance"));

		// A second payment of 3000 starts from the committed balances and gives 5500 - 3000 = 2500
		// and 10009500 + 3000 = 10012500, which shows the first payment stayed committed.
		browser.Press("cmdPayWorkDebts", "txtWorkAmount1", "1000", "txtWorkAmount2", "1000", "txtWorkAmount3", "1000");

		Assert.Equal("10012500", browser.Value("txtCorleoneBalance"));
		Assert.Equal("2500", browser.Value("txtTattagliaBalance"));
	}

	[Fact]
	public void PayingOtherDebtsThatCannotAllBePaidRollsBack()
	{
		Browser browser = new Browser();
		// The amounts total 23000, more than the 15000 on txtTattagliaBalance, so the page reports
		// the shortfall and both balances must read as at the start.
		browser.Press("cmdPayOtherDebts", "txtOtherAmount1", "2000", "txtOtherAmount2", "1000", "txtOtherAmount3", "20000");

		Assert.Equal("There is not enought money on the Tattaglia's account!", browser.Message);
		Assert.Equal("10000000", browser.Value("txtCorleoneBalance"));
		Assert.Equal("15000", browser.Value("txtTattagliaBalance"));

		// "many" cannot be parsed, and StartsWith allows more text after the parser's message.
		// Both balances must still read as at the start, so the 2000 in the first field does not
		// stay paid.
		browser.Press("cmdPayOtherDebts", "txtOtherAmount1", "2000", "txtOtherAmount2", "many", "txtOtherAmount3", "4000");

		Assert.StartsWith("Input string was not in a correct format.", browser.Message);
		Assert.Equal("10000000", browser.Value("txtCorleoneBalance"));
		Assert.Equal("15000", browser.Value("txtTattagliaBalance"));
	}

	[Fact]
	public void CleanRemovesTheAccounts()
	{
		Browser browser = new Browser();
		browser.Press("cmdClean");

		Assert.Equal("", browser.Message);
		Assert.Equal("", browser.Value("txtCorleoneBalance"));
		Assert.Equal("", browser.Value("txtTattagliaBalance"));
		// After Clean every pay button and Clean itself are disabled, matching the empty balance
		// fields above.
		Assert.False(browser.Enabled("cmdPayWorkDebts") || browser.Enabled("cmdPayOtherDebts") || browser.Enabled("cmdClean"));
	}
}
