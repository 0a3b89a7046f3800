using Facebook.Unity;
using UnityEngine;

namespace Facebook.Unity.Example
{
    internal class Pay : MenuBase
    {
        private string payProduct = string.Empty;

        public Pay()
        {
        }

        protected override void GetGui()
        {
            this.LabelAndTextField("Product: ", ref this.payProduct);
            if (base.Button("Call Pay", new object[0]))
            {
                this.CallFBPay();
            }
            GUILayout.Space(10f);
        }

        private void CallFBPay()
        {
            FacebookDelegate<IPayResult> callback = new FacebookDelegate<IPayResult>(this.HandleResult);
            FB.Canvas.Pay(this.payProduct, "purchaseitem", 1, null, null, null, null, null, callback);
        }
    }
}
