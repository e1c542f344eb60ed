/*
 * Serializable enum wheelType with four values, numbered 0 to 3 in declaration order.
 */
using System;
[System.Serializable]
public enum wheelType
{
    Steer,
    SteerAndMotor,
    Motor,
    JustAWheel,
}
