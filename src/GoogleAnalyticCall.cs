using UnityEngine;

public class GoogleAnalyticCall : MonoBehaviour {
    // Use this for initialization
    void Start () {
    }
    // Update is called once per frame
    void Update () {
    }

    /// <summary>
    /// Each time this object is enabled, it logs one screen view named after the GameObject.
    /// </summary>
    void OnEnable () {
        if (GoogleAnalyticsV3.instance) {
            GoogleAnalyticsV3.instance.LogScreen (this.gameObject.name);
        }
    }
}
