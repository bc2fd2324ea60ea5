namespace jallelor.clases
{
    public class DividirRemplazar
    {
        // elimina del texto cada una de las cadenas dadas
        public string EliminarCaracteresString(string texto, string[] caracteres) {
            foreach (var caracter in caracteres) {
                texto = texto.Replace(caracter, "");
            }
            return texto;
        }
    }
}
