/*
 * Gesture kinds; each value is a distinct bit, so kinds combine with OR.
 */
using UnityEngine;

public enum GestureType { Swipe = 1, DoubleSwipe = 2, TrippleSwipe = 4, Pinch = 8, Tap = 16 };   
