using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// One start of the game through the example's Scene and Host, ticked in fixed steps, its output captured.
public class Play
{
    public readonly Game Game;
    private readonly Host host = new Host(realTime: false);
    private readonly StringWriter output = new StringWriter();

    static Play()
    {
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + CrossServer.Port);
    }

    public Play(int seed = 1, string home = null, Action before = null)
    {
        Home = home ?? Directory.CreateTempSubdirectory("game-test-").FullName;
        Environment.SetEnvironmentVariable("HOME", Home);
        before?.Invoke();
        UnityEngine.Random.InitState(seed);
        Console.SetOut(output);
        Game = Scene.Load();
        host.Frame();
    }

    public string Home { get; }
    public string Output => output.ToString();

    public string Screen() => host.Screen();

    public string Do(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            host.Execute(command);
        }
        return Output.Substring(from);
    }

    public void Wait(float seconds) => host.Wait(seconds);

    // Runs frames until the condition holds; network answers come in real time, so it yields between frames.
    public bool WaitFor(Func<bool> condition, float seconds = 10)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(seconds);
        while (!condition() && DateTime.UtcNow < end)
        {
            host.Frame();
            System.Threading.Thread.Sleep(1);
        }
        return condition();
    }

    // The number shown above a caption: CREDITS, BET and WINNER PAID on the machine, CREDIT in the free-credits popup.
    public int Number(string caption)
    {
        string[] lines = Screen().Split('\n');
        int at = Array.FindIndex(lines, l => l.Trim() == "New Game Object \"" + caption + "\"");
        return int.Parse(lines[at - 1].Split('"')[1], System.Globalization.NumberStyles.AllowThousands);
    }

    public int[] Numbers() => new[] { Number("CREDITS"), Number("BET"), Number("WINNER PAID") };

    public string[] PayLines() => Regex.Matches(Screen(), @"PayLine ?(\S*)").Select(m => m.Groups[1].Value).ToArray();

    // Spins and plays the spin out; returns the reels' result and the win from the game's log line.
    public (int[] items, int win) Spin(string button = "bt_spin")
    {
        Match result = Regex.Match(Do("tap " + button), @"Result: \((\d),(\d),(\d)\).* Win: (\d+)");
        Assert.True(result.Success, "no spin");
        Wait(8);
        return (new[] { 1, 2, 3 }.Select(i => int.Parse(result.Groups[i].Value)).ToArray(), int.Parse(result.Groups[4].Value));
    }

    public object Field(string name) => typeof(Game).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Game);

    public void SetField(string name, object value) => typeof(Game).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(Game, value);

    public void Call(string method) => typeof(Game).GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Game, null);
}

// The cross-promotion server as the tests see it, on this machine, reached through the proxy setting as the start does.
public static class CrossServer
{
    public static string Answer = "";
    public static int Requests;
    public static int ImageRequests;
    private static readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

    public static int Port { get; }

    static CrossServer()
    {
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        Task.Run(async () =>
        {
            while (true)
            {
                using TcpClient client = await listener.AcceptTcpClientAsync();
                NetworkStream stream = client.GetStream();
                byte[] buffer = new byte[4096];
                string request = Encoding.ASCII.GetString(buffer, 0, await stream.ReadAsync(buffer));
                bool image = request.Split(' ')[1].Contains("/images/");
                ImageRequests += image ? 1 : 0;
                byte[] body = image ? Png(400, 200) : Encoding.UTF8.GetBytes(Answer);
                await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n").Concat(body).ToArray());
                Requests++;
            }
        });
    }

    // The PNG signature and header, which give the image's size.
    private static byte[] Png(int width, int height)
    {
        byte[] png = new byte[33];
        new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' }.CopyTo(png, 0);
        BitConverter.GetBytes(IPAddress.HostToNetworkOrder(width)).CopyTo(png, 16);
        BitConverter.GetBytes(IPAddress.HostToNetworkOrder(height)).CopyTo(png, 20);
        return png;
    }
}
