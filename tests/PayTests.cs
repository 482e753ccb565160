using edccom.mostold;
using Xunit;

public class PayTests : HostTest {
	[Fact]
	public void PaidPurchaseReachesItsCallbackOnceAndUnpaidReachesNone() {
		int paidId = 0, calls = 0;
		string item = null;
		AdPayCallback.Instance.SetCallback((int id) => { paidId = id; calls++; });
		AdPayCallback.Instance.SetCallback((string str) => item = str);
		ad.Pay(7);
		ad.Pay(3, "gold");
		Assert.Equal(0, calls);
		Assert.Null(item);

		PayLikeOldst.paid = true;
		ad.Pay(7);
		// A second paid purchase with the same id must not call again.
		ad.Pay(7);
		Assert.Equal(7, paidId);
		Assert.Equal(1, calls);
		AdPayCallback.Instance.SetCallback((string str) => item = str);
		ad.Pay(3, "gold");
		Assert.Equal("gold", item);
	}
}
