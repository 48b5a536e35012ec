// Stands in for the person holding the phone: reads commands from standard input and prints the screen after each.
using var phone = new DeviceHost.Phone();
Console.WriteLine(phone.Screen);
while (Console.ReadLine() is { } line && line.Trim() != "quit")
    Console.WriteLine(phone.Do(line));
