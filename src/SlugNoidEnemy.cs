/*
 * Subclass of MSEnemy that adds no members of its own.
 */
using UnityEngine;

public class SlugNoidEnemy : MSEnemy
{

}
