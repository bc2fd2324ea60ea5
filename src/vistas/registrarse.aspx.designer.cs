namespace jallelor.vistas
{
    public partial class registrarse
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lbIdCorreo;
        protected global::System.Web.UI.WebControls.TextBox txtIdCorreo;
        protected global::System.Web.UI.WebControls.Label lbIdNombres;
        protected global::System.Web.UI.WebControls.TextBox txtIdNombres;
        protected global::System.Web.UI.WebControls.Label lbIDApellidos;
        protected global::System.Web.UI.WebControls.TextBox txtIDApellidos;
        protected global::System.Web.UI.WebControls.Label lbIdContrasena;
        protected global::System.Web.UI.WebControls.TextBox txtIdContrasena;
        protected global::System.Web.UI.WebControls.Label lbIdRepetirContrasena;
        protected global::System.Web.UI.WebControls.TextBox txtIdRepetirContrasena;
        protected global::System.Web.UI.WebControls.CheckBox chkCorreo;
        protected global::System.Web.UI.WebControls.CheckBox chkTerminoCondiciones;
    }
}
