/*
 * Empty ScriptableObject base that HeroData and SlugData both derive from.
 */
using UnityEngine;

public class MSData : ScriptableObject
{
}
