/*
 * Holds one dialogue entry as public settable properties; the Serializable attribute marks the
 * class as serializable, with no logic or validation inside.
 */
using System;

[System.Serializable]
public class DialogueInfo
{
    public int DialogueIndex { get; set; }
    public string DialogueName { get; set; }
    public int DialogueType { get; set; }
    public int NextDialogueIndex { get; set; }
    public string NarratorName { get; set; }
    public string NarratorImage { get; set; }
    public string DialogueString { get; set; }
    public string StartSound { get; set; }
}
