using Independentsoft.Webdav;
using System.Windows.Forms;

namespace nordaren
{
    partial class Sync
    {

        static void checkLogSize()
        {
            // Size is measured in UTF-16 bytes, so 800 KB is about 409,600 characters.
            if ((System.Text.Encoding.Unicode.GetByteCount(log) / 1024) >= 800)
            {
                Logging.systemLog(log);
                log = null;
            }
        }
    }
}
