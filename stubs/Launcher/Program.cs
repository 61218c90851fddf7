// Stand-in for Android's launcher: starts the app's launcher activity on the Android device
// stand-in and shows its screen as text. Each line of standard input is a tap or typing:
//   tap TEXT      clicks the visible button with that text
//   type N TEXT   sets the text of the N-th visible entry
// After each line it prints what happened and the screen. The end of input ends it.
using System;
using AndroidDevice;

Phone.Launch(typeof(GarsaNex.Droid.MainActivity).Assembly);
Console.Write(Phone.Screen());
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine($"> {line}");
    var words = line.Split(' ', 3);
    var done = line.StartsWith("tap ") ? Phone.Tap(line.Substring(4))
        : words[0] == "type" && words.Length == 3 && int.TryParse(words[1], out var n) && Phone.Type(n, words[2]);
    if (!done)
    {
        Console.WriteLine("nothing on screen for that; use: tap TEXT, or type N TEXT");
    }
    Console.Write(Phone.Screen());
}
