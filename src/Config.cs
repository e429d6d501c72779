/*
 * Static connection settings: platform and payment endpoints, game server host and port, and a
 * settable bus address.
 */
using UnityEngine;

public class Config
{
    public static string PlatformUrl = "http://203.0.113.10:30000/ClientInterfaceServlet";
    public static string PayUrl = "http://203.0.113.10:30000/notify_yijie";
    public static string gameIp = "203.0.113.11";
    public static int gamePort = 30001;

    public static string BusUrl { get; set; }
}
