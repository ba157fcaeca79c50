/*
 * Subclass of BaseClientControl that adds nothing beyond an empty public constructor.
 */
using System.Windows.Forms;

using Model.Client;
using Common;

namespace BLL.Client
{
    public class BaseTool : BaseClientControl
    {
        public BaseTool()
        {

        }
    }
}
