/*
 * Shows a borderless, centered splash image on its own thread during startup. Init stores the
 * image path and silent mode. StartSplash then starts a thread that builds the form and runs it
 * modally, and EndSplash later waits until the form has loaded or that thread has ended before
 * closing it. The two sides coordinate through static fields and the m_splashShown event, which
 * OnLoad sets.
 */
namespace guiFramework
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Threading;
    using System.IO;

    public class Splash : System.Windows.Forms.Form
    {
        public Splash(string i_SplashScreen)
        {
            // The image file is loaded at construction, and the client area is sized to the image.
            this.BackgroundImage = new Bitmap(i_SplashScreen);
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = this.BackgroundImage.Size;
            this.Name = "Splash";
            this.ShowInTaskbar = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Splash";
            this.TopMost = false;
            this.Load += new System.EventHandler(this.OnLoad);
        }

        private void OnLoad(object sender, System.EventArgs e)
        {
            ClientSize = this.BackgroundImage.Size;
            // Lets EndSplash know the form exists and can be closed.
            m_splashShown.Set();
        }

        public void Exit()
        {
            // Close the form on the form's thread
            if (InvokeRequired)
                this.Invoke(new ExitDelegate(Exit), new object[] { });
            else
                this.Close();
        }

        static Thread m_splashThread = null;
        static private ManualResetEvent m_splashShown = new ManualResetEvent(false);
        private delegate void ExitDelegate();


        static private string m_SplashFileName;
        static private Splash m_SplashScreen;
        static private bool m_silentMode;
        static internal void Init(bool i_silentMode, string i_baseDirectory, string i_splashScreenFile)
        {
            // The path is combined only when both parts are given.
            if (i_baseDirectory != null && i_splashScreenFile != null)
                m_SplashFileName = Path.Combine(i_baseDirectory, i_splashScreenFile);
            else
                m_SplashFileName = i_splashScreenFile;
            m_silentMode = i_silentMode;
        }
        static internal void StartSplash()
        {
            // The event is reset even in silent mode, so EndSplash never sees a signal left over
            // from an earlier splash.
            m_splashShown.Reset();
            if(m_silentMode) 
                return;
            System.Console.WriteLine("Show Splash");
            if (m_SplashFileName != null)
            {
                m_splashThread = new Thread(new ThreadStart(DoSplash));
                m_splashThread.Start(); //Starts the SplashScreen on a thread.
            }
        }
        static internal void EndSplash()
        {
            // m_SplashScreen is set on the splash thread, so this waits until the form has loaded
            // or the splash thread has ended.
            if (m_splashThread != null)
            {
                while (!m_splashShown.WaitOne(50, false) && m_splashThread.IsAlive) { }
                // Exit is called only if the form actually loaded. If the thread died first,
                // nothing is closed.
                if (m_splashShown.WaitOne(0, false))
                    m_SplashScreen.Exit();
            }
        }
        static internal void DoSplash()
        {
            m_SplashScreen = new Splash(m_SplashFileName);
            // ShowDialog runs the splash thread's message loop until Exit closes the form.
            m_SplashScreen.ShowDialog();
        }
    }
}
