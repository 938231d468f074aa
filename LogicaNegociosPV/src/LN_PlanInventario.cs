/*
 * Every method makes a new LD_PlanInventario("PUNTOVENTA", "CONPVEASY") and returns its answer
 * unchanged, so no state is kept between calls and exceptions pass straight through. Most reads
 * take a TOP string and a where string and return a DataTable. The writes take DataSets and return
 * a string.
 */
using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class of the inventory plans (stock counts, adjustments and their discounts): each call is handed on to LD_PlanInventario.
    /// </summary>
    public class LN_PlanInventario
    {
        /// <summary>
        /// Returns the long from the data layer as is for the given oficina; no default value is
        /// supplied here.
        /// </summary>
        public long ObtenerIdPlan(string oficina)
        {
            return new LD_PlanInventario("PUNTOVENTA", "CONPVEASY").ObtenerIdPlan(oficina);
        }

        /// <summary>
        /// TOP and where are forwarded as text and are neither parsed nor checked here, so an empty
        /// or malformed value is left to the data layer.
        /// </summary>
        public DataTable ObtenerPlanInventario(string TOP, string where)
        {
            return new LD_PlanInventario("PUNTOVENTA", "CONPVEASY").ObtenerPlanInventario(TOP, where);
        }

        /// <summary>
        /// Both DataSets, the plan first and the kardex second, go to the one data-layer call
        /// together.
        /// </summary>
        public string GrabarPlanInventario(DataSet dsPlanInventario, DataSet dsKardex)
        {
            return new LD_PlanInventario("PUNTOVENTA", "CONPVEASY").GrabarPlanInventario(dsPlanInventario, dsKardex);
        }

        public DataTable ObtenerPlanArticulos(string TOP, string where)
        {
            return new LD_PlanInventario("PUNTOVENTA", "CONPVEASY").ObtenerPlanArticulos(TOP, where);
        }

        public DataTable ObtenerPlanOficinas(string TOP, string where)
        {
            return new LD_PlanInventario("PUNTOVENTA", "CONPVEASY").ObtenerPlanOficinas(TOP, where);
        }

        public DataTable ObtenerCausa(string where)
        {
            return new LD_PlanInventario("PUNTOVENTA", "CONPVEASY").ObtenerCausa(where);
        }

        public string ModificarPlanArticulo(DataSet dsPlanArticulo)
        {
            return new LD_PlanInventario("PUNTOVENTA", "CONPVEASY").ModificarPlanArticulo(dsPlanArticulo);
        }

        /// <summary>
        /// ID_PLAN, OFICINA and ESTADO are all strings here, even the plan id that ObtenerIdPlan
        /// returns as a long, so the caller must turn that long into text first.
        /// </summary>
        public DataTable ObtenerImprimirPlan(string ID_PLAN, string OFICINA, string ESTADO)
        {
            return new LD_PlanInventario("PUNTOVENTA", "CONPVEASY").ObtenerImprimirPlan(ID_PLAN, OFICINA, ESTADO);
        }

        public DataTable ObtenerPlanDescuentoCabecera(string TOP, string Where)
        {
            return new LD_PlanInventario("PUNTOVENTA", "CONPVEASY").ObtenerPlanDescuentoCabecera(TOP, Where);
        }

        public DataTable ObtenerPlanDescuentoDetalle(string TOP, string Where)
        {
            return new LD_PlanInventario("PUNTOVENTA", "CONPVEASY").ObtenerPlanDescuentoDetalle(TOP, Where);
        }

        public string GuardarPlanDescuentos(DataSet dsPlanDescuentos)
        {
            return new LD_PlanInventario("PUNTOVENTA", "CONPVEASY").GuardarPlanDescuentos(dsPlanDescuentos);
        }

        public DataTable ObtenerPlanificacionesXDia(string oficina)
        {
            return new LD_PlanInventario("PUNTOVENTA", "CONPVEASY").ObtenerPlanificacionesXDia(oficina);
        }

        public DataTable ObtenerPlanFacturacion(string oficina, string id_plan)
        {
            return new LD_PlanInventario("PUNTOVENTA", "CONPVEASY").ObtenerPlanFacturacion(oficina, id_plan);
        }

        public DataTable ObtenerValorDescuento(string TOP, string Where)
        {
            return new LD_PlanInventario("PUNTOVENTA", "CONPVEASY").ObtenerValorDescuento(TOP, Where);
        }
    }
}
