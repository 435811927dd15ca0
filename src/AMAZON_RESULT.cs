/*
 * Result codes: three failure cases at 0-2, two existence cases, then SUCCESS at 5.
 */
using UnityEngine;

public enum AMAZON_RESULT
{
    NOT_EXIST_LOCAL_FILE,
    NOT_EXIST_AMAZON_FILE,
    NOT_CONNECT,

    EXIST_LOCAL_FILE,
    EXIST_AMAZON_FILE,

    SUCCESS
}
