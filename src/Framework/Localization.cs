namespace RalveNia
{
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// Texts by key, from the key=value table Resources/Localization.txt. A key that the table
	/// lacks comes back unchanged, e.g. an already formatted text or a skin's name.
	/// </summary>
	public class Localization : MonoSingletonPersistent<Localization>
	{
		private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

		private void Awake()
		{
			foreach (var line in Resources.Load<TextAsset>("Localization").text.Split('\n'))
			{
				var separator = line.IndexOf('=');
				if (separator > 0)
				{
					_values[line.Substring(0, separator)] = line.Substring(separator + 1).TrimEnd('\r');
				}
			}
		}

		public string GetValue(string key)
		{
			string value;
			return _values.TryGetValue(key, out value) ? value : key;
		}
	}

	/// <summary>
	/// Writes the localized text of key into the text mesh on its GameObject.
	/// </summary>
	public class Localizedtk2dTextMesh : MonoBehaviour
	{
		public string key;

		private void Awake()
		{
			GetComponent<tk2dTextMesh>().text = MonoSingletonPersistent<Localization>.Instance.GetValue(key);
		}
	}
}
