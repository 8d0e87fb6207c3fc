using System;
using CMensajeFP_V01;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
namespace _BackInfoSect
{
    /// <summary>
    /// Backed by Byte, so each value fits one byte when stored or sent; the existing numbers mark
    /// NoUse as 0 and Active as 1.
    /// </summary>
    public enum ModuleSwichera : Byte
    {
        NoUse ,//0
        Active//1
    }
    /// <summary>
    /// Members take implicit values 0 to 3 from their order, so inserting or reordering changes
    /// stored byte values.
    /// </summary>
    public enum ModuleMFRMode : byte
    {
        NoUse,
        OnlyMaster,
        OnlyFlow,
        MasteAndFlow
     }
    public enum TypeOfCorretion : Byte
    {
        OnlyPatronGuie,
        Coordinate
    }
    public enum TypeOfUnit : Byte
    {
        Kg,
        Liter
    }
    /// <summary>
    /// Modo de trabajo o despliegue de informacion del rate por seccion
    /// </summary>
    public enum ModeWorkSystem : Byte
    {
        Map ,   //Plano
        MapFull,//plano full
        MapSections, //Tabla
        MapFlow
    }
    /// <summary>
    /// Modo de lighting map
    /// </summary>
    public enum ModeLighting : Byte
    {
        Day, //0
        Night //1
    }
    /// <summary>
    /// Manual is 0 and Map is 1.
    /// </summary>
    public enum ModeConsigna : Byte
    {
        Manual, //0
        Map     //1
    }
}
