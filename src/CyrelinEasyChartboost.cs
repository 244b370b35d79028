/*
 * Holds per-store Chartboost availability flags as an editable asset, each defaulting to off.
 */
using UnityEngine;

public class CyrelinEasyChartboost : ScriptableObject {
    [SerializeField]
    public bool chartboostAvailableForAndroid = false;
    [SerializeField]
    public bool chartboostAvailableForAmazon = false;
    [SerializeField]
    public bool chartboostAvailableForIos = false;
}
