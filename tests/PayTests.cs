/*
 * Checks, for each of two products, that pressing Call Pay logs a purchase call for that product
 * and a cancelled, unpaid response naming it.
 */
using Xunit;

public class PayTests
{
    [Fact]
    public void F1_CallPayPassesTheProductAndShowsTheUnpaidResult()
    {
        Game.Start("pay");
        foreach (var product in new[] { "coins", "truck" })
        {
            // The 0.1 wait before show lets the response reach the output.
            var output = Game.Run("gui \"Product: \" " + product, "gui \"Call Pay\"", "wait 0.1", "show");
            Assert.Contains("FB.Canvas.Pay purchaseitem 1 of " + product, output);
            Assert.Contains("gui Cancelled Response: {\"product\":\"" + product + "\",\"status\":\"unpaid\",\"cancelled\":true}", output);
        }
    }
}
