/*
 * Handles the login form postback. Each field's label is marked with a "* " prefix and turned red
 * when its field is missing or invalid, or passed through EliminarCaracteresString and turned
 * black when it is valid. Only when every field passes is a PostgreSQL function queried with the
 * entered email and password. The outcome is reported with a browser alert registered through
 * ScriptManager, and any exception is caught and shown the same way.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace jallelor.vistas
{   
    public partial class login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e) {}

        protected void Iniciar_Sesion_Click(object sender, EventArgs e) {
            try {
                // variable
                var cMensajeLabelError = new string[] { "* " };
                // Starts true and is cleared by any failed field check, so both checks always run
                // and both labels are updated in one postback.
                var correcto = true;
                //Clases
                jallelor.clases.DividirRemplazar dividirRemplazar = new jallelor.clases.DividirRemplazar();
                jallelor.clases.ValidaDatos validaDatos = new jallelor.clases.ValidaDatos();

                // valida Formularios
                if ( txtIdUsuario.Text == null || txtIdUsuario.Text == "" || !validaDatos.ValidaCorreo(txtIdUsuario.Text) ) {
                    lbIdUsuario.Text = cMensajeLabelError[0] + lbIdUsuario.Text;
                    lbIdUsuario.ForeColor = System.Drawing.Color.Red;
                    correcto = false;
                } else {
                    lbIdUsuario.Text = dividirRemplazar.EliminarCaracteresString(lbIdUsuario.Text,cMensajeLabelError);
                    lbIdUsuario.ForeColor = System.Drawing.Color.Black;
                }

                // The password is only checked for being non-empty, with no format rule.
                if (txtIdContrasena.Text == null || txtIdContrasena.Text == "") {
                    lbIdContrasena.Text = cMensajeLabelError[0] + lbIdContrasena.Text;
                    lbIdContrasena.ForeColor = System.Drawing.Color.Red;
                    correcto = false;
                } else {
                    lbIdContrasena.Text = dividirRemplazar.EliminarCaracteresString(lbIdContrasena.Text,cMensajeLabelError);
                    lbIdContrasena.ForeColor = System.Drawing.Color.Black;
                }


                if ( correcto ) {
                    string usuario = txtIdUsuario.Text;
                    string password = txtIdContrasena.Text;

                    //valida login y datos en base de datos
                    jallelor.clases.ConnectionPostgreSQL cConn = new jallelor.clases.ConnectionPostgreSQL();
                    // Each single quote is doubled, so input like O'Neil becomes O''Neil inside
                    // the SQL string literal passed to consulta_login.
                    System.Data.DataTable dt = cConn.consultar("SELECT public.consulta_login('" + usuario.Replace("'", "''") + "', '" + password.Replace("'", "''") + "')");

                    //si cumple entra a revisar si debe guardar la session
                    if (dt.Rows.Count == 1 && usuario == dt.Rows[0]["consulta_login"].ToString() ) {
                        // The persistent forms-authentication cookie, passed true so it outlives
                        // the browser session, is issued only when the remember box is checked.
                        if (chkIdRecordar.Checked) {
                            System.Web.Security.FormsAuthentication.SetAuthCookie(usuario, true);
                        }
                    } else {//no es igual, no esta registrado
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Usuario no registrado')", true);
                        // The email label is still passed through EliminarCaracteresString and
                        // reset to black here, since the email itself was valid and only the
                        // lookup failed.
                        lbIdUsuario.Text = dividirRemplazar.EliminarCaracteresString(lbIdUsuario.Text, cMensajeLabelError);
                        lbIdUsuario.ForeColor = System.Drawing.Color.Black;
                    }
                }else {
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Diligencie todos los datos')", true);
                }

            } catch (Exception ex) {
                 // JavaScriptStringEncode escapes quotes and control characters in the exception
                 // message so it stays inside the JavaScript string literal of the alert.
                 System.Web.UI.ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Se a producido un error: " + HttpUtility.JavaScriptStringEncode(ex.Message) + "')", true);
            }
        }
    }
}
