/*
 * Defines two shapes of a workday on a route. Day carries a row id and snake_case date and time
 * fields, while Days has no id and uses camelCase names. Both keep dates and times as strings and
 * start them empty.
 */
using TALVITIX.utils;
using System.Web;

namespace TALVITIX.Models
{
    public class Day
    {
        public int id { get; set; }
        public int id_empresa { get; set; }
        public int ruta { get; set; }
        public string fecha_inicio { get; set; }
        public string hora_inicio { get; set; }
        public string fecha_cierre { get; set; }
        public string hora_cierre { get; set; }
        public int status { get; set; }
        public Day()
        {
            id = 0;
            id_empresa = 0;
            ruta = 0;
            fecha_inicio = string.Empty;
            hora_inicio = string.Empty;
            fecha_cierre = string.Empty;
            hora_cierre = string.Empty;
            status = 0;
        }
    }

    /// <summary>
    /// Days lacks the id of Day and its names differ in case, so copying between the two needs each
    /// field mapped by hand.
    /// </summary>
    public class Days
    {
        public int id_empresa { get; set; }
        public int ruta { get; set; }
        public string fechaInicio { get; set; }
        public string horaInicio { get; set; }
        public string fechaCierre { get; set; }
        public string horaCierre { get; set; }
        public int status { get; set; }
        public Days()
        {
            id_empresa = 0;
            ruta = 0;
            fechaInicio = string.Empty;
            horaInicio = string.Empty;
            fechaCierre = string.Empty;
            horaCierre = string.Empty;
            status = 0;
        }
    }
}
