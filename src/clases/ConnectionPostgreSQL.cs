using System.Configuration;
using System.Data;
using Npgsql;

namespace jallelor.clases
{
    public class ConnectionPostgreSQL
    {
        // ejecuta la consulta y devuelve sus filas; la cadena de conexion esta en Web.config
        public DataTable consultar(string sql) {
            var dt = new DataTable();
            using (var conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["ConnectionPostgreSQL"].ConnectionString))
            using (var da = new NpgsqlDataAdapter(sql, conn)) {
                da.Fill(dt);
            }
            return dt;
        }
    }
}
