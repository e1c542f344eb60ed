/*
 * Serializable enum with four ease choices, pinned to integers 0 to 3.
 */
using System;
[System.Serializable]
public enum EaseType
{
    None = 0,
    In = 1,
    Out = 2,
    InOut = 3,
}
