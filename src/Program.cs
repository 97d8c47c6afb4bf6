/*
 * Runs the program as a single instance, using a named mutex to decide which process is first. The
 * first instance sets the working directory to the program folder and runs the main moveQueue
 * form, handing it the mutex. Any later instance forwards its quoted command-line arguments over a
 * named pipe to the running one. It then reads back a window handle, brings that window to the
 * front and exits.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Runtime.InteropServices;

namespace moveQueue
{
    static class Program
    {

        [DllImport("user32.dll")]
        internal static extern bool SetProcessDPIAware();

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // SetProcessDPIAware exists only from major version 6 on, so older systems skip the
            // call.
            if (Environment.OSVersion.Version.Major >= 6)
                SetProcessDPIAware();

            bool firstInstance;
            Mutex instanceMutex = null;
            try
            {
                // The mutex is requested as initially owned. firstInstance is false when the named
                // mutex already exists, and a failure to create it also counts as a second
                // instance.
                instanceMutex = new Mutex(true, "Global\\moveQueue.ht8x3sGEXaTYaus4MIJHFg3A6", out firstInstance);
            }
            catch (Exception)
            { firstInstance = false; }

            // get file names from command line
            if (!firstInstance)
            {
                // build command line to send over pipe
                string cmdLine = "";
                string[] commandLine = Environment.GetCommandLineArgs();
                // Starts at 1 because element 0 is the program path. Each argument is quoted and
                // followed by a space, so a.txt and b c.txt become "a.txt" "b c.txt" once Trim
                // removes the last space.
                for (int i = 1; i < commandLine.Length; i++)
                {
                    cmdLine = cmdLine + "\"" + commandLine[i] + "\" ";
                }

                cmdLine = cmdLine.Trim();

                NamedPipeClientStream pipeClient = new NamedPipeClientStream(".", "moveQueue.CommPipe.ht8x3sGEXaTYaus4MIJHFg3A6", PipeDirection.InOut);
                try
                {  // connect to pipe, make sender/reader with, send cmdLine


                    // Waits up to 65000 ms for the running instance's pipe server; a timeout lands
                    // in the catch below.
                    pipeClient.Connect(65000);
                    StreamWriter sw = new StreamWriter(pipeClient);
                    StreamReader sr = new StreamReader(pipeClient);

                    sw.WriteLine(cmdLine);
                    sw.Flush();

                    // Blocks until the server has read the line. The single reply line holds the
                    // window handle as a decimal integer; if it does not parse, the handle stays
                    // zero.
                    pipeClient.WaitForPipeDrain();

                    // read response; which is a pointer to main window
                    string ptrtoMainWindowRaw = sr.ReadLine();
                    long outValue = 0;
                    Int64.TryParse(ptrtoMainWindowRaw, out outValue);
                    IntPtr ptrtoMainWindow = (IntPtr)outValue;

                    pipeClient.Close();

                    SetForegroundWindow(ptrtoMainWindow);
                }
                catch (Exception e)
                {
                    MessageBox.Show("ERROR: Tried to send the message below to the already running instance of moveQueue, but could not:" + Environment.NewLine + e.ToString() + Environment.NewLine + Environment.NewLine + "The program will now exit. You may need to manually terminate the other instance." + Environment.NewLine + Environment.NewLine + cmdLine);
                }
                pipeClient.Close();

               return;
            }
            else
            {
                // Relative paths, such as the settings file name in settingsForm, then resolve
                // against the program folder.
                System.IO.Directory.SetCurrentDirectory(Path.GetDirectoryName(Application.ExecutablePath));

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                Application.Run(new moveQueue() { ourMutex = instanceMutex});
            }
        }

    }
}
