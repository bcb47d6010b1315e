using System.Drawing;

namespace jiInstall.Properties
    {
    // The project's resources: the installer's icon, embedded from RollCall.ico
    class Resources
        {
        public static Icon RollCall
            {
            get
                {
                return new Icon(typeof(Resources).Assembly.GetManifestResourceStream("jiInstall.Properties.RollCall.ico"));
                }
            }
        }
    }
