/*
 * Stores a single serialized flag recording whether the plugin is installed.
 */
using UnityEngine;

public class CyrelinEasyMonetization : ScriptableObject {
    [SerializeField]
    public bool pluginInstalled = false;
}
