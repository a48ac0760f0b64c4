/*
 * Sets the desktop wallpaper to the image named by the first command-line argument. It first
 * writes picture-position and no-tiling values under the current user's Control Panel\Desktop
 * registry key, then passes the image's full path to SystemParametersInfo.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;

class MyBackGroundSetter
{
   static void Main(string[] args)
   {
      // With no argument, indexing args throws IndexOutOfRangeException before the registry is
      // touched.
      string path = args[0];
        Console.WriteLine("Path of the selected background image is  " + path);
        Console.WriteLine("OSVersion: {0}", Environment.OSVersion.ToString());

        Console.WriteLine("Trying to set desktop background... please wait..");

        using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey(Path.Combine("Control Panel", "Desktop"), true))
        {
          // Picture mode PicturePosition = 2
          regKey.SetValue(@"PicturePosition", "2");
          // Do not tile
          regKey.SetValue(@"TileWallpaper", "0");
        }

         // Set the bitmap
        if (OSLayerInvocation.SystemParametersInfo(0x0014, 0, Path.GetFullPath(path), 3) == 0)
        {
          Console.Error.WriteLine("Could not set desktop background");
          // Exit code 1 lets a calling script detect the failure, while success leaves it at 0.
          Environment.ExitCode = 1;
          return;
        }

        Console.WriteLine("Done");
   }

   /// <summary>
   /// The P/Invoke declaration returns zero when the call fails, which Main checks to report the
   /// error.
   /// </summary>
   internal sealed class OSLayerInvocation {
      [DllImport("user32.dll", EntryPoint = "SystemParametersInfo", CharSet=CharSet.Auto)]
      internal static extern Int32 SystemParametersInfo(Int32 myuAction,
                                                        Int32 myuiParam,
                                                        String mypvParam,
                                                        Int32 myfWinIni);
   }
    
}
