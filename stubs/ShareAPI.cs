// Stand-in for the native share plugin, a device's share sheet that is not rebuilt: prints the sheet.
using UnityEngine;

namespace Services.API
{
	public static class ShareAPI
	{
		public static void ShareImage(string title, string message, Texture2D image)
		{
			System.Console.WriteLine($"[share] {title} | {message} | {image.width}x{image.height} image");
		}
	}
}
