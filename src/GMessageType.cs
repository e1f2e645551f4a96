/*
 * Holds the event key string that ChangeSlug senders and listeners in GMessenger must both use.
 */
using UnityEngine;

public class GMessageType 
{
	public static string ChangeSlug = "ChangeSlug";
}
