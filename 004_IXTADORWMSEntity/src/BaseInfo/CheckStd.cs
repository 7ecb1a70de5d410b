/*
 * Holds one inspection standard: an ID and name, seven decimal offsets, and an integer StdType
 * that StdTypeStr turns into a display label.
 */
using System;

namespace IXTADOR.WMS.Entity.BaseInfo
{
    public class CheckStd
    {
        //检验类型
       public const int std_type_first = 0;
       public const int std_type_random = 1;

       public System.Guid StdID { get; set; }

       public string StdName { get; set; }

       public decimal XOffset { get; set; }

       public decimal YOffset { get; set; }

       public decimal VFOffset { get; set; }

       public decimal WLDOffset { get; set; }

       public decimal LiangDuOffsetRate { get; set; }

       public decimal SeWenOffset { get; set; }
       
       public decimal XianZhiOffset { get; set; }

       public int StdType { get; set; }

       public string StdTypeStr
       {
           get
           {
               // Only std_type_first (0) reads 首检; std_type_random (1), and any other value such
               // as 5, reads 抽检.
               if (this.StdType == std_type_first)
                   return "首检";
               else
                   return "抽检";
           }
       }
    }
}
