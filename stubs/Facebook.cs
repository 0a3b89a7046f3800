// Stand-in for the Facebook SDK (Facebook.Unity) and the MenuBase of its example. FB.Canvas.Pay is
// billing: it always answers unpaid, a cancelled result. MenuBase draws with GUILayout and shows the
// last result.
using System;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        bool Cancelled { get; }
        string RawResult { get; }
    }

    public interface IPayResult : IResult
    {
    }

    class PayResult : IPayResult
    {
        public bool Cancelled => true;
        public string RawResult { get; set; }
    }

    public static class FB
    {
        public static class Canvas
        {
            public static void Pay(string product, string action, int quantity, int? quantityMin, int? quantityMax,
                string requestId, string pricepointId, string testCurrency, FacebookDelegate<IPayResult> callback)
            {
                Console.WriteLine("FB.Canvas.Pay " + action + " " + quantity + " of " + product);
                // Answers at once with a cancelled, unpaid result and shows no payment dialog,
                // unlike the real FB.Canvas.Pay.
                callback?.Invoke(new PayResult { RawResult = "{\"product\":\"" + product + "\",\"status\":\"unpaid\",\"cancelled\":true}" });
            }
        }
    }
}

namespace Facebook.Unity.Example
{
    internal abstract class MenuBase : MonoBehaviour
    {
        protected string LastResponse = string.Empty;

        protected abstract void GetGui();

        void OnGUI()
        {
            GetGui();
            GUILayout.Label(LastResponse);
        }

        protected bool Button(string label) => GUILayout.Button(label);

        protected void LabelAndTextField(string label, ref string text)
        {
            GUILayout.Label(label);
            text = GUILayout.TextField(text);
        }

        protected void HandleResult(IResult result)
        {
            LastResponse = (result.Cancelled ? "Cancelled Response: " : "Success Response: ") + result.RawResult;
            Debug.Log(LastResponse);
        }
    }
}
