/*
 * Opens the given URL by starting the program named iexplore through the shell, passing the URL as
 * its argument and returning without waiting.
 */
using System;
using System.Diagnostics;
namespace Privenex.Util.LiveUpdate
{
    public static class Helper
    {
        public static void executeIExplore(String paramUrl)
        {

            Process proc = new Process();
            proc.StartInfo.UseShellExecute = true;

            proc.StartInfo.FileName = "iexplore";
            proc.StartInfo.Arguments = paramUrl;
            proc.Start();

        }
    }
}
