/*
 * Declares an empty reward class with no fields or methods.
 */
using UnityEngine;

public class RewardManager {
}
