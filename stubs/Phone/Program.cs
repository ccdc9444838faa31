// Starts the stand-in phone: the app data folder is the first argument (default: appdata in the
// working folder), gestures come one a line on standard input, the screen prints after each.
var phone = Phone.Phone.Start(args.Length > 0 ? args[0] : "appdata");
Console.WriteLine(phone.Screen());
while (Console.ReadLine() is string line)
{
    Console.WriteLine(phone.Run(line));
}
