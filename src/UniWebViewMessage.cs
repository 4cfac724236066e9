/*
 * Parses a URL-style string into a scheme, a path and query arguments with decoded values.
 */
using System.Collections.Generic;
using UnityEngine;

public struct UniWebViewMessage {

	public string rawMessage { get; private set; }

	public string scheme { get; private set; }

	public string path { get; private set; }

	public Dictionary <string, string> args { get; private set; }

	public UniWebViewMessage (string rawMessage) : this () {
		this.rawMessage = rawMessage;

		var all = rawMessage.Split (new string[] { "://" }, System.StringSplitOptions.None);
		if (all.Length >= 2) {
			scheme = all [0];

			var remaining = string.Empty;
			for (var i = 1; i < all.Length; i ++) {
				remaining += all [i];
			}

			var pathAndArgs = remaining.Split (new char[] {'?'});
			// Only trailing slashes are trimmed; a leading slash stays in the path.
			path = pathAndArgs[0].TrimEnd (new char[] {'/'});

			args = new Dictionary<string, string> ();
			if (pathAndArgs.Length > 1) {
				var actualArgs = pathAndArgs[1].Split (new char[] {'&'});
				foreach (var p in actualArgs) {
					var arg = p.Split (new char[] {'='});
					// Pairs without '=' are skipped, a repeated key keeps its last value, and in
					// "k=b=c" only "b" is kept.
					if (arg.Length > 1) {
						args [arg [0]] = WWW.UnEscapeURL (arg [1]);
					}
				}
			}
		} else {
			// When there is no "://", only rawMessage is set; scheme, path and args stay null.
			Debug.LogError ("Bad url scheme. Can not be parsed to UniWebViewMessage: " + rawMessage);	
		}
	}
}
