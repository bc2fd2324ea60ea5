using System.Text.RegularExpressions;

namespace jallelor.clases
{
    public class ValidaDatos
    {
        // valida que el texto sea un correo: usuario@dominio.ext
        public bool ValidaCorreo(string correo) {
            return Regex.IsMatch(correo, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}
