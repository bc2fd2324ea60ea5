/*
 * Handles the registration form postback. It checks the email format, names, password, matching
 * password confirmation and terms checkbox in turn. Each failing field's label gets a "* " prefix
 * and turns red, while each passing one is passed through EliminarCaracteresString and turns
 * black. If all pass, a PostgreSQL function is asked whether the email already exists. Only when
 * it returns no rows is a second function called to insert the client, and its returned value
 * decides the success alert. Every outcome, including any caught exception, is shown as a browser
 * alert registered through ScriptManager.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace jallelor.vistas
{
    public partial class registrarse : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e) {}

        protected void Registrarse_Click(object sender, EventArgs e) {
            try {
                //variables
                var correcto   = true;
                // The first element is the marker prepended to labels on error, and the whole
                // array is what EliminarCaracteresString receives when a field passes.
                var cMensajeLabelError = new string [] {"* "};
            
                //Clases
                jallelor.clases.ValidaDatos validaDatos = new jallelor.clases.ValidaDatos();
                jallelor.clases.DividirRemplazar dividirRemplazar = new jallelor.clases.DividirRemplazar();

                //valida Formularios
                if (txtIdCorreo.Text == null || txtIdCorreo.Text == "" || !validaDatos.ValidaCorreo(txtIdCorreo.Text)) {
                    lbIdCorreo.Text = cMensajeLabelError[0] + lbIdCorreo.Text;
                    lbIdCorreo.ForeColor = System.Drawing.Color.Red;
                    correcto = false;
                }else {
                    lbIdCorreo.Text = dividirRemplazar.EliminarCaracteresString(lbIdCorreo.Text,cMensajeLabelError);
                    lbIdCorreo.ForeColor = System.Drawing.Color.Black;
                } 
                
                if (txtIdNombres.Text == null || txtIdNombres.Text == "") {
                    lbIdNombres.Text = cMensajeLabelError[0] + lbIdNombres.Text;
                    lbIdNombres.ForeColor = System.Drawing.Color.Red;
                    correcto = false;
                }else {
                    lbIdNombres.Text = dividirRemplazar.EliminarCaracteresString(lbIdNombres.Text,cMensajeLabelError);
                    lbIdNombres.ForeColor = System.Drawing.Color.Black;
                }

                if (txtIDApellidos.Text == null || txtIDApellidos.Text == "") {
                    lbIDApellidos.Text = cMensajeLabelError[0] + lbIDApellidos.Text;
                    lbIDApellidos.ForeColor = System.Drawing.Color.Red;
                    correcto = false;
                } else {
                    lbIDApellidos.Text = dividirRemplazar.EliminarCaracteresString(lbIDApellidos.Text,cMensajeLabelError);
                    lbIDApellidos.ForeColor = System.Drawing.Color.Black;
                }

                if (txtIdContrasena.Text == null || txtIdContrasena.Text == "") {
                    lbIdContrasena.Text = cMensajeLabelError[0] + lbIdContrasena.Text;
                    lbIdContrasena.ForeColor = System.Drawing.Color.Red;
                    correcto = false;
                }else {
                    lbIdContrasena.Text = dividirRemplazar.EliminarCaracteresString(lbIdContrasena.Text,cMensajeLabelError);
                    lbIdContrasena.ForeColor = System.Drawing.Color.Black;
                }

                // The confirmation fails when empty or when it differs from the password by
                // ordinal string comparison, so "Abc" and "abc" count as different.
                if (txtIdRepetirContrasena.Text == null || txtIdRepetirContrasena.Text == "" || txtIdRepetirContrasena.Text != txtIdContrasena.Text) {
                    lbIdRepetirContrasena.Text = cMensajeLabelError[0] + lbIdRepetirContrasena.Text;
                    lbIdRepetirContrasena.ForeColor = System.Drawing.Color.Red;
                    correcto = false;
                } else {
                    lbIdRepetirContrasena.Text = dividirRemplazar.EliminarCaracteresString(lbIdRepetirContrasena.Text,cMensajeLabelError);
                    lbIdRepetirContrasena.ForeColor = System.Drawing.Color.Black;
                }
  
                // The terms checkbox has no separate label, so the marker and the red colour are
                // applied to the checkbox's own Text.
                if ( !chkTerminoCondiciones.Checked ) {
                    chkTerminoCondiciones.Text = cMensajeLabelError[0] + chkTerminoCondiciones.Text;
                    chkTerminoCondiciones.ForeColor = System.Drawing.Color.Red;
                    correcto = false;
                }else {
                    chkTerminoCondiciones.Text = dividirRemplazar.EliminarCaracteresString(chkTerminoCondiciones.Text,cMensajeLabelError);
                    chkTerminoCondiciones.ForeColor = System.Drawing.Color.Black;
                }

                // Database work starts only when every check above passed, because each failed
                // check cleared this flag without returning early.
                if (correcto) {
                    string xEmail = txtIdCorreo.Text;
                    jallelor.clases.ConnectionPostgreSQL cConn = new jallelor.clases.ConnectionPostgreSQL();
                    // Single quotes in the email are doubled so they stay inside the SQL literal
                    // passed to consulta_usuario_existente.
                    System.Data.DataTable dt = cConn.consultar("SELECT public.consulta_usuario_existente('" + xEmail.Replace("'", "''") + "')");
                    // The email is treated as new only when the lookup returns zero rows; any row
                    // at all is taken to mean it is already registered.
                    if (dt.Rows.Count == 0) {
                        string xNombres  = txtIdNombres.Text;
                        string xApellidos  = txtIDApellidos.Text;
                        string xContrasena  = txtIdContrasena.Text;
                        bool   xNotificacion = chkCorreo.Checked;
                        // The timestamp is the server's local time written as year-month-day
                        // hours:minutes:seconds with a 24-hour clock.
                        string xFecha = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                        // Every text value has its single quotes doubled before being placed in a
                        // quoted positional argument. The bool is formatted by string.Format as
                        // True or False inside quotes. The result reuses dt, replacing the
                        // existence-check table.
                        dt = cConn.consultar(string.Format(@"SELECT public.insertar_registro_cliente(
                                                          '{0}'
                                                          ,'{1}'
                                                          ,'{2}'
                                                          ,'{3}'
                                                          ,'{4}'
                                                          ,'{5}')"
                                                          , xEmail.Replace("'", "''"), xNombres.Replace("'", "''"), xApellidos.Replace("'", "''") , xContrasena.Replace("'", "''"), xNotificacion, xFecha));

                        // Registration counts as successful only when exactly one row is returned
                        // and its insertar_registro_cliente column reads "1"; anything else shows
                        // the retry message.
                        if ( dt.Rows.Count == 1 &&  "1" == dt.Rows[0]["insertar_registro_cliente"].ToString()) {
                            System.Web.UI.ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Registro Exitoso')", true);
                        } else {
                            System.Web.UI.ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('No se ha podido registrar, por favor intentelo mas tarde')", true);
                        }

                    } else {
                        // The email is escaped with JavaScriptStringEncode before being placed in
                        // the alert, so quotes in it cannot end the JavaScript string early.
                        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('El correo: " + HttpUtility.JavaScriptStringEncode(xEmail) + " ya ha sido registrado')", true);
                    }
                } else {
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Diligencie todos los datos')", true);
                }
            } catch (Exception ex) {
                // Any exception from validation or the database calls ends up here, and its
                // message is escaped and shown in the same alert slot.
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "alertMessage", "alert('Se a producido un error: " + HttpUtility.JavaScriptStringEncode(ex.Message) + "')", true);
            }
        }
    }
}
