/*
 * Declares no members of its own, so everything comes from Obj_Base.
 */
namespace Obj_Compras
{
    public class Obj_Region : Obj_Base
    {
    }
}
