/*
 * Calls to these checks are dropped, together with their argument expressions, from builds without
 * the UNITY_EDITOR symbol; a failed check passes its text to Output.Error.
 */
using UnityEngine;
using System.Diagnostics;

namespace Common
{
	public class Assert
	{
		public Assert()
		{
		}

		[Conditional("UNITY_EDITOR")]
		public static void IsTrue(bool comparison, string text= "")
		{

			if (!comparison)
			{
				Output.Error(text);
			}
		}

        [Conditional("UNITY_EDITOR")]
        public static void IsNotNull<T>(T obj, string text = "")
        {
            if (obj == null)
            {
                Output.Error(text);
            }
        }
	}
}
