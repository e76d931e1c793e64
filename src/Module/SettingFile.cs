/*
 * Returns the text of the "Setting" TextAsset loaded from Resources.
 */
using UnityEngine;

namespace Module
{
	[Export]
	public static class SettingFile
	{
		public static string GetString()
		{
			return Resources.Load<TextAsset>("Setting").text;
		}
	}
}
