/*
 * Enemy type that adds nothing to MSEnemy.
 */
using UnityEngine;

public class MSDesert_Car : MSEnemy {
}
