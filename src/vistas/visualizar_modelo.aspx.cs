/*
 * Code-behind for the model viewing page, whose load handler does nothing on either request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace jallelor.vistas
{
    public partial class visualizar_modelo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e) { }
    }
}
