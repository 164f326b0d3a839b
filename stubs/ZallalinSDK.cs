// Stand-in for the ZallalinSDK billing service. It answers unpaid: nothing is bought.
// Only a test sets paid, to reach the component's BuySucceeded.
public class ZallalinComponent : UnityEngine.MonoBehaviour
{
    public virtual void BuySucceeded() { }
}

public class ZallalinSDK
{
    public static bool paid;
    public static ZallalinSDK Instance() => new ZallalinSDK();
    public void BillItem(ZallalinComponent buyer, string key)
    {
        System.Console.WriteLine("Billing " + key + (paid ? ": paid" : ": unpaid"));
        if (paid) buyer.BuySucceeded();
    }
}
