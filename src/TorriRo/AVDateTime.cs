/*
 * Converts between Unix seconds and DateTime values in local time.
 */
using System;
using UnityEngine;

namespace TorriRo {
	internal class AVDateTime {
		public static DateTime UnixTimeStampToDateTime(double unixTimeStamp) {
			System.DateTime epoch = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
			// Example: 3600 is one hour past the UTC epoch, and it is returned converted to local
			// time.
			return epoch.AddSeconds( unixTimeStamp ).ToLocalTime();
		}

		public static double DateTimeToUnixTimeStamp(DateTime dateTime) {
			// The epoch is converted to local time before subtracting, so the result matches a
			// local input.
			return (dateTime - new System.DateTime(1970,1,1).ToLocalTime()).TotalSeconds;
		}
	}
}
