// Stand-in for the in-app billing plugin (SA_Singleton, UM_InAppPurchaseManager and its results).
// There is no store here: connecting fails and every purchase answers unpaid, with the product's id.
// Only a test's own call to FinishPurchase can answer paid.
using System;

public class SA_Singleton<T> where T : new()
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null) instance = new T();
            return instance;
        }
    }
}

public class UM_InAppPurchaseManager : SA_Singleton<UM_InAppPurchaseManager>
{
    public static event Action<UM_PurchaseResult> OnPurchaseFlowFinishedAction;
    public static event Action<UM_BillingConnectionResult> OnBillingConnectFinishedAction;

    public bool IsInited { get; private set; }

    public void Init()
    {
        Console.WriteLine("billing: no store to connect to");
        if (OnBillingConnectFinishedAction != null) OnBillingConnectFinishedAction(new UM_BillingConnectionResult());
    }

    public void Purchase(string productId)
    {
        Console.WriteLine("billing: purchase " + productId + " answered unpaid");
        FinishPurchase(new UM_PurchaseResult { product = new UM_InAppProduct { id = productId } });
    }

    public void FinishPurchase(UM_PurchaseResult result)
    {
        if (OnPurchaseFlowFinishedAction != null) OnPurchaseFlowFinishedAction(result);
    }
}

public class UM_InAppProduct
{
    public string id;
}

public class UM_PurchaseResult
{
    public bool isSuccess;
    public UM_InAppProduct product;
}

public class UM_BillingConnectionResult
{
    public bool isSuccess;
}
