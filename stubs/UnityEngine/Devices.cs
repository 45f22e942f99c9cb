// Stand-in for the Unity engine's device and GUI parts: the movie player, the on-screen keyboard, the
// immediate-mode GUI and the Android locale. The host types the text.
using System;
using System.Globalization;

namespace UnityEngine
{
	public static class Handheld {
		public static void PlayFullScreenMovie(string path) {
			Debug.Log("Playing movie " + path);
		}
	}

	public class TouchScreenKeyboard {
		/// <summary>
		/// Host: the keyboard last opened, to type into.
		/// </summary>
		public static TouchScreenKeyboard current;
		public string text;
		public bool active = true;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) {
			current = new TouchScreenKeyboard { text = text };
			return current;
		}
	}

	public class GUIStyle {
		public TextAnchor alignment;
		public int fontSize;
	}

	public static class GUI {
		public static Color backgroundColor;
		public static Color contentColor;

		public static void Label(Rect position, string text) {
		}

		/// <summary>
		/// The text with what the host typed in this frame, cut at maxLength.
		/// </summary>
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style) {
			text += Input.inputString;
			return text.Length > maxLength ? text.Substring(0, maxLength) : text;
		}
	}

	/// <summary>
	/// Answers java.util.Locale.getDefault().getLanguage() from the current culture.
	/// </summary>
	public class AndroidJavaObject {
		internal readonly string className;

		public AndroidJavaObject(string className) {
			this.className = className;
		}

		public T Call<T>(string methodName) {
			if (className == "java.util.Locale" && methodName == "getLanguage") {
				return (T)(object)CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
			}
			throw new Exception("No Java method " + className + "." + methodName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {
		}

		public T CallStatic<T>(string methodName) {
			if (className == "java.util.Locale" && methodName == "getDefault") {
				return (T)(object)new AndroidJavaObject(className);
			}
			throw new Exception("No Java method " + className + "." + methodName);
		}
	}
}
