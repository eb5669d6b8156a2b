// Stand-in for a DIGI scale (a device): dotnet run --project stubs/DigiScale -- 127.0.0.1
using System;
using System.Threading;
using DigiScale;

var ip = args.Length > 0 ? args[0] : "127.0.0.1";
using var scale = new ScaleServer(ip);
scale.Start();
Console.WriteLine($"Stand-in scale listening on {ip}:{scale.Port}");
Thread.Sleep(Timeout.Infinite);
