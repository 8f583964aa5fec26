/*
 * A do-nothing progress bar: setters and the show, hide and run calls are ignored, the getters
 * return empty text and zero, and IsInit reports true so callers treat it as ready.
 */
namespace Pelretec.FrameWork
{
    public class NullPelretecProgressBar : IPelretecProgressBar
    {
        public string BarText
        {
            get
            {
                return "";
            }
            set
            {
               
            }
        }

        public int BarValue
        {
            get
            {
               return 0;
            }
            set
            {
               
            }
        }

        public void ShowBar()
        {
           
        }

        public void HideBar()
        {
           
        }

        public bool IsInit()
        {
            return true;
        }

        public void Run()
        {
          
        }
    }
}
