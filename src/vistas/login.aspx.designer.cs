namespace jallelor.vistas
{
    public partial class login
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lbIdUsuario;
        protected global::System.Web.UI.WebControls.TextBox txtIdUsuario;
        protected global::System.Web.UI.WebControls.Label lbIdContrasena;
        protected global::System.Web.UI.WebControls.TextBox txtIdContrasena;
        protected global::System.Web.UI.WebControls.CheckBox chkIdRecordar;
    }
}
