/*
 * Tracking modes 0-3, with none at 0 and three contact-box cases after it.
 */
using UnityEngine;

public enum AUTO_TRACKING_TYPE
{
    eATT_NONE = 0,
    eATT_INSIDE_CONTACTBOX,
    eATT_INSIDE_CONTACTEXTBOX,
    eATT_OUTSIDE_CONTACTEXTBOX
}
