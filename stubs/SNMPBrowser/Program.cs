// Stand-in for SNMPBrowser.exe, the program that the launcher carries: it prints each argument it gets.
using System;

static class Program
{
    static void Main(string[] args)
    {
        foreach (var arg in args)
            Console.WriteLine("arg: " + arg);
    }
}
