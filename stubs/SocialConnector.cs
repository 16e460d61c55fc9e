// Stand-in for the SocialConnector plug-in, which opens the phone's share sheet: it records and
// prints the text, URL and image path it was given.
using System;
using System.Collections.Generic;

namespace SocialConnector
{
    public static class SocialConnector
    {
        public static readonly List<string[]> shared = new List<string[]>();

        public static void Share(string text, string url, string textureUrl)
        {
            shared.Add(new[] { text, url, textureUrl });
            Console.WriteLine("[share sheet] text: " + text.Trim() + " | url: " + url + " | image: " + textureUrl);
        }
    }
}
