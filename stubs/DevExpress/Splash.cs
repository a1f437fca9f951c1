// Stand-in for DevExpress (not available here): DevExpress.XtraSplashScreen.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreen : Form
    {
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
        }
    }

    public class SplashScreenManager
    {
        /// <summary>
        /// useFadeIn and useFadeOut are ignored, so the splash appears and closes without
        /// DevExpress's fading.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            var splash = (Form)Activator.CreateInstance(splashFormType);
            EventHandler close = null;
            close = (s, e) =>
            {
                parentForm.Shown -= close;
                parentForm.Disposed -= close;
                if (!splash.IsDisposed)
                {
                    splash.Close();
                    splash.Dispose();
                }
            };
            parentForm.Shown += close;
            parentForm.Disposed += close;
            splash.Show();
            Application.DoEvents();
        }
    }
}
