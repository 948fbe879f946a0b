/*
 * Selects the axes a random movement varies: none, a pair, or all three.
 */
using UnityEngine;

public enum RandomMoveCoordinates{ None = 0, XY = 1, XZ = 2,YZ = 3, XYZ = 4}
