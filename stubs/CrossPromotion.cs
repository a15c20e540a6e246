// Stand-in for the cross-promotion plug-in (not its code): a component found by name on many
// screens, kept across scene loads like the game's managers; each call prints what it shows or hides.
using System;
using UnityEngine;

public class CrossPromotion : MonoBehaviour
{
    private static CrossPromotion instance;

    private void Awake()
    {
        if (instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        instance = this;
    }

    private void OnDestroy()
    {
        if (instance == this) instance = null;
    }

    public void showCPIcon() => Console.WriteLine("[CrossPromotion] icon shown");

    public void hideCPIcon() => Console.WriteLine("[CrossPromotion] icon hidden");

    public void showCPInterstatial() => Console.WriteLine("[CrossPromotion] interstitial shown");
}
