// Stand-in for iikoFront: keeps the plugin loaded until a line or the end of input is read.
using (new Plugin.EntryPoint())
{
    System.Console.ReadLine();
}
