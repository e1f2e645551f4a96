/*
 * Serializable filter with three choices: all objects, Hero or Slug.
 */
using System;

[Serializable]
public enum ValidObjectType
{
    All = 0,
    Hero = 1,
    Slug = 2,
}
