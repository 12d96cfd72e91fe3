using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SIC;

namespace Obj_Compras
{
    /// <summary>
    /// Base de los objetos de datos: cada valor se guarda como object y un valor vacio queda como
    /// DBNull, para enviarlo como NULL a la base de datos. Si no se permiten valores vacios, uno
    /// vacio se rechaza con su mensaje.
    /// </summary>
    public abstract class Obj_Base
    {
        private readonly Dictionary<string, object> valores = new Dictionary<string, object>();

        public bool PermitirValoresVacios { get; set; }

        protected Obj_Base() : this(true) { }

        protected Obj_Base(bool permitirVacios)
        {
            PermitirValoresVacios = permitirVacios;
        }

        protected object Get([CallerMemberName] string nombre = null)
        {
            object valor;
            return valores.TryGetValue(nombre, out valor) ? valor : DBNull.Value;
        }

        protected void Set(object valor, [CallerMemberName] string nombre = null)
        {
            if (valor == null || valor == DBNull.Value || valor.ToString().Trim() == "")
            {
                if (!PermitirValoresVacios)
                    throw new S_ComprasExcepcion("E", "El campo " + nombre.Replace("_", " ") + " no puede estar vacío");
                valor = DBNull.Value;
            }
            valores[nombre] = valor;
        }

        /// <summary>
        /// Texto XML sin su declaración (&lt;?xml ...?&gt;), como se guarda en la base de datos.
        /// </summary>
        protected static object SinDeclaracion(object xml)
        {
            string s = xml.ToString();
            return s.StartsWith("<?xml") ? s.Substring(s.IndexOf("?>") + 2).TrimStart() : xml;
        }
    }
}
