using System;
using System.Text;
using System.IO;

namespace TALVITIX.utils
{
    public class Global
    {

        /// <summary>
        /// Static and shared by every request in the process; set by createConection and read
        /// wherever a connection is opened.
        /// </summary>
        public static string conectionString { get; set; }

        //---------------------------------------DATOS CONFIGURADOS PARA PRODUCCIÓN
        public static string serverRemoto { get { return Properties.Settings.Default.serverRemoto; } }
        /// <summary>
        /// The same database name is used with both the remote and the local server values.
        /// </summary>
        public static string dataBase { get { return Properties.Settings.Default.dataBase; } }
        public static string userRemoto { get { return Properties.Settings.Default.userRemoto; } }
        public static string passRemoto { get { return Properties.Settings.Default.passRemoto; } }
        public static string portRemoto { get { return Properties.Settings.Default.portRemoto; } }
        //------------------------------------------------------------------------

        //---------------------------------------DATOS CONFIGURADOS PARA PRUEBAS
        public static string serverLocal { get { return Properties.Settings.Default.serverLocal; } }

        public static string userLocal { get { return Properties.Settings.Default.userLocal; } }
        public static string passLocal { get { return Properties.Settings.Default.passLocal; } }
        public static string portLocal { get { return Properties.Settings.Default.portLocal; } }

        /// <summary>
        /// One per thread, so a concurrent request does not overwrite the value this one reads.
        /// </summary>
        [ThreadStatic] public static string messageApi;
        /*CREA UNA CADENA PARA CONECTARSE A LA BD CON ALGUNOS DATOS YA ESTABLECIDOS*/
        public static void createConection()
        {
            /*SE ACOPLAN LAS VARIABLES A LA CADENA CON FORMATO {0}-> SERVIDOR {1}-> USUARIO {2} -> PASSWORD {3}-> PUERTO {4}-> DATABASE*/
            /*SE MANDA A LLAMAR EL APP CONFIG PARA OBTENER AÚN MÁS INFORMACIÓN*/
            conectionString = String.Format(Properties.Settings.Default.cadenaConections, serverLocal, userLocal, passLocal, portLocal, dataBase);
        }

        //INFORMACIÓN QUE VIENE EN TODOS LOS REQUEST
        [ThreadStatic] public static string routeId;
        /// <summary>
        /// One per thread, like routeId and userId, so the backup file and the close of day carry
        /// the ids of their own request and not those of a concurrent one.
        /// </summary>
        [ThreadStatic] public static string businessId;
        [ThreadStatic] public static int userId;


        /// <summary>
        /// Writes the given JSON to a new file under a fixed folder, as the day's date, business
        /// id, route id and current ticks, for example 20240105-3-12_638400000000000000.json; any
        /// failure is swallowed and the caller is never told.
        /// </summary>
        public static void backupJson(string json)
        {
            try
            {
                //DIRECTORIO BASE DONDE SE GUARDARÁ EL JSON
                string path = "C:\\VentasAppTalvitix";

                //OBTENEMOS LA FECHA, EL ID DE LA EMPRESA Y EL ID DE LA RUTA PARA CREAR EL ARCHIVO JSON
                string fecha = DateTime.Today.ToString("yyyyMMdd"); //definicion de cadena de fecha
                // Ticks make the name unique per call, so two backups for the same business and
                // route on the same day do not overwrite each other.
                string nameFile = fecha + "-" + businessId + "-" + routeId + "_" + DateTime.Now.Ticks;

                //CONCATENAMOS EL DIRECTORIO BASE Y EL NOMBRE DEL ARCHIVO JSON QUE SE GUARDARÁ
                string filePath = "C:\\VentasAppTalvitix\\" + nameFile + ".json";

                //SI LA CARPETA NO EXISTE SE CREA
                if (!Directory.Exists(path))
                {
                    // CreateDirectory also creates missing parent folders and does nothing if the
                    // folder already exists.
                    Directory.CreateDirectory(path);
                }

                //SI LA CARPETA EXISTE SE AGREGA EL ARCHIVO JSON CON SU CONTENIDO
                if (Directory.Exists(path))
                {
                    // UTF8Encoding(false) writes no byte-order mark, so readers expecting plain
                    // JSON do not see a leading marker.
                    File.WriteAllText(filePath, json, new UTF8Encoding(false));
                }
            }
            catch (Exception a)
            {
                a.ToString();
            }
        }
    }
}
