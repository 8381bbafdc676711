/*
 * A component whose Start is empty, so it does no work.
 */
using UnityEngine;

public class UnityAnalyticsIntegration : MonoBehaviour
{
    void Start()
    {
    }
}
