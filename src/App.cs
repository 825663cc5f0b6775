using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    public static class App
    {
        /// <summary>The open forms whose texts come from CT.</summary>
        public static readonly List<Form> TranslateForms = new List<Form>();

        public static void Debug(string message, string type)
        {
            Console.Error.WriteLine($"[{type}] {message}");
        }
    }

    public class RandomGenerator
    {
        private static readonly Random Random = new Random();

        /// <summary>A whole number from min to max, both included.</summary>
        public int RandomNumber(int min, int max)
        {
            return Random.Next(Math.Min(min, max), Math.Max(min, max) + 1);
        }
    }
}
