/*
 * Acts as a test back end. Init gives every item a placeholder title, description and price and
 * initializes at once. Buy completes through Purchase before it returns, so the success callback
 * runs synchronously.
 */
using UnityEngine;

public class PELLATORStoreFake : PELLATORStoreBase
{
    public override void Init(PELLATORItemBase[] items)
    {
        foreach (var a in items)
        {
            a.Title = "test title";
            a.description = "test description";
            a.price = "$999.99";
        }
        Initialized();
    }

    public override void Buy(PELLATORItemBase i, System.Action<PELLATORItemBase> c, System.Action<PELLATORItemBase> f)
    {
        base.Buy(i, c, f);

        Debug.Log("[DDDSTORE]: fake buying " + i.id);

        Purchase(i);
    }
}
