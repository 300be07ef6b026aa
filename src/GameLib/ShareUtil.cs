/*
 * Opens the platform share sheet through NativeShare, either with text followed by a URL on a new
 * line, or with a texture saved as a PNG in the temporary cache.
 */
using UnityEngine;

namespace GameLib
{
	public class ShareUtil
	{
		public ShareUtil ()
		{
		}

		public static void ShareText(string title, string message, string url)
		{
			NativeShare nativeShare = new NativeShare();
			nativeShare.SetTitle(title).SetText(message+"\n"+url).Share();
		}

		public static void ShareImage(string title, string message, Texture2D texture) 
		{
			// The file name is fixed, so each image share overwrites the previous file.
			string filePath = System.IO.Path.Combine(Application.temporaryCachePath, "sharedimg.png");
			System.IO.File.WriteAllBytes(filePath, texture.EncodeToPNG());

			NativeShare nativeShare = new NativeShare();
            nativeShare.AddFile(filePath).SetTitle(title).SetText(message).Share();
		}
	}
}
