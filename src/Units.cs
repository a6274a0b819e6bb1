/*
 * Converts engineering quantities between units and gives a display symbol for each unit. Each
 * Convert method has one hub unit per quantity: mm, Pa s, MPa absolute, K, kg/m³, KJ/dm³, INCH for
 * differential pressure, MSCFD for flow rate and LBS for mass rate. A value leaving the hub is
 * handled by the first switch, a value entering the hub by the second, and any other pair recurses
 * twice, source to hub and then hub to target. All members are static and keep no state, so calls
 * can come in any order. Where a switch has no matching case and no default, the result stays at
 * its initial 0.
 */
using System;

namespace SmartCone
{
    /// <summary>
    /// Holds only nested enums and static methods; the public constructor does nothing, so no
    /// instance is needed to convert.
    /// </summary>
    public class Units
    {
        public Units()
        {
        }

        /// <summary>
        /// Every member has an explicit integer value, so code that stores these units as numbers
        /// or casts numbers back to them depends on those values staying as they are.
        /// </summary>
        public enum LenghtUnits { INCH = 0, MM = 1 } ;
        public enum ViscosityUnits { PAS = 0, P = 1, CP = 2, KG_MH = 3, KGS_M2 = 4, LB_FTS = 5, LBS_INCH2 = 6, LBS_FT2 = 7 } ;
        public enum PressureUnits { MPAA = 0, PSIA = 1, BARA = 2, MM_HGA = 3, ATMA = 4, MPAG = 5, PSIG = 6, BARG = 7, ATMG = 8, MM_HGG = 9 } ;
        public enum TemperatureUnits { DEG_C = 0, DEG_R = 1, DEG_F = 2, DEG_K = 3 } ;
        public enum DensityUnits { KG_M3 = 0, LBM_FT3 = 1, GM_CC = 2 } ;
        public enum HeatValUnits { BTU_FT3 = 0, BTU_INCH3 = 1, KCAL_M3 = 2, MJ_M3 = 3, KJ_M3 = 4, KJ_DM3 = 5 } ;
        public enum DPUnits { INCH = 0, PSI = 1, mBAR = 2, KPA = 3 } ;
        public enum FlowrateUnits { MSCFD = 0, SCFM = 1, SCFH = 2, GPM = 3, BPD = 4, BPH = 5, ABPD = 6, KSM3D = 7, SM3D = 8, SM3M = 9, SM3H = 10 } ;
        public enum MassUnits{MLBD = 0, LBS = 1, LBM = 2, LBH = 3, LBD = 4, TOND = 5, KGS = 6, KGM = 7, KGH = 8, KGD = 9 }

        /// <summary>
        /// Converts a length through mm. Example: 2 INCH to MM takes the second branch, 2 * 25.4 =
        /// 50.8, and 50.8 MM to INCH divides back to 2.
        /// </summary>
        public static double ConvertLenght(double Value, LenghtUnits FromUnits, LenghtUnits ToUnits)
        {
            double res = 0;

            if (FromUnits == LenghtUnits.MM)
            {
                switch (ToUnits)
                {
                    case LenghtUnits.INCH:
                        res = Value / 25.4;
                        break;

                    case LenghtUnits.MM:
                        res = Value;
                        break;
                }
            }
            else if (ToUnits == LenghtUnits.MM)
            {
                switch (FromUnits)
                {
                    case LenghtUnits.INCH:
                        res = Value * 25.4;
                        break;
                    
                    case LenghtUnits.MM:
                        res = Value;
                        break;
                }
             }  
            else
            {
                // With only two members, this branch is reached only for INCH to INCH, which goes
                // out to mm and back and returns the input.
                res = ConvertLenght(Value, FromUnits, LenghtUnits.MM);
                res = ConvertLenght(res, LenghtUnits.MM, ToUnits);
            }
            return res;
        
        }

        /// <summary>
        /// Converts viscosity through Pa s; each outbound case divides or multiplies by the same
        /// constant its inbound case uses in reverse, so a round trip returns the input. Example: 5
        /// CP to P takes the recursive branch, 5 / 1000 = 0.005 Pa s, then * 10 = 0.05 P.
        /// </summary>
        public static double ConvertViscosity(double Value, ViscosityUnits FromUnits, ViscosityUnits ToUnits)
        {
            double res = 0;

            if (FromUnits == ViscosityUnits.PAS)
            {
                switch (ToUnits)
                {
                    case ViscosityUnits.P:
                        res = Value * 10;
                        break;
                                       
                    case ViscosityUnits.CP:
                         res = Value * 1000;
                        break;

                    case ViscosityUnits.KG_MH:
                         res = Value * 3600;
                        break;

                    case ViscosityUnits.KGS_M2:
                         res = Value / 9.81;
                        break;

                    case ViscosityUnits.LBS_INCH2:
                         res = Value / 6894.76;
                        break;

                    case ViscosityUnits.LBS_FT2:
                         res = Value /47.8803;
                        break;
                        
                    case ViscosityUnits.LB_FTS:
                         res = Value / 1.48816;
                        break;

                    case ViscosityUnits.PAS:
                        res = Value;
                        break;
                }
            }
            else if (ToUnits == ViscosityUnits.PAS)
            {
                // No PAS case is needed here, because a PAS source is caught by the first branch.
                switch (FromUnits)
                {
                    case ViscosityUnits.P:
                        res = Value / 10;
                        break;
                                       
                    case ViscosityUnits.CP:
                         res = Value / 1000;
                        break;

                    case ViscosityUnits.KG_MH:
                         res = Value / 3600;
                        break;

                    case ViscosityUnits.KGS_M2:
                         res = Value * 9.81;
                        break;

                    case ViscosityUnits.LBS_INCH2:
                         res = Value * 6894.76;
                        break;

                    case ViscosityUnits.LBS_FT2:
                         res = Value * 47.8803;
                        break;
                        
                    case ViscosityUnits.LB_FTS:
                         res = Value * 1.48816;
                        break;
                }            
            }
            else
            {
                // First leg lands on Pa s, the second leaves it, so any two non-hub units need no
                // direct factor between them.
                res = ConvertViscosity(Value, FromUnits, ViscosityUnits.PAS);
                res = ConvertViscosity(res, ViscosityUnits.PAS, ToUnits);
            }
            return res;
        }

        /// <summary>
        /// Converts pressure through MPa absolute. ATM_CONST_MPA, 0.101325 by default, is the
        /// atmosphere used both as the ATMA unit and as the absolute-to-gauge offset for MPAG, BARG
        /// and ATMG.
        /// </summary>
        public static double ConvertPressure(double Value, PressureUnits FromUnits, PressureUnits ToUnits, double ATM_CONST_MPA = 0.101325)
        {
            double res = 0;

            if (FromUnits == PressureUnits.MPAA)
            {
                switch (ToUnits)
                {
                    case PressureUnits.PSIA:
                        res = Value / 0.006894757;
                        break;
                    
                    case PressureUnits.BARA:
                        res = Value * 10;
                        break;

                    case PressureUnits.MM_HGA:
                         res = Value / 0.000133322;
                        break;
                         
                    case PressureUnits.ATMA:
                        // ATMA divides by the same ATM_CONST_MPA argument, so a caller passing a
                        // different atmosphere changes absolute atmosphere readings too.
                        res = Value / ATM_CONST_MPA;
                        break;

                    case PressureUnits.MPAG:
                        res = Value - ATM_CONST_MPA;
                        break;

                    case PressureUnits.PSIG:
                        // The gauge offset here is the fixed 14.696, so the ATM_CONST_MPA argument
                        // does not affect PSIG results; MM_HGG below likewise uses a fixed 760.
                        res = Value / 0.006894757 - 14.696;
                        break;

                    case PressureUnits.BARG:
                                // Gauge is taken off in MPa before scaling, e.g. 0.601325 MPa
                                // absolute gives (0.601325 - 0.101325) * 10 = 5 BARG.
                                res = (Value - ATM_CONST_MPA) * 10;
                        break;

                    case PressureUnits.ATMG:
                        res = Value / ATM_CONST_MPA - 1;
                        break;

                    case PressureUnits.MM_HGG:
                        res = Value / 0.000133322 - 760;
                        break;

                    case PressureUnits.MPAA:
                        res = Value;
                        break;
                        
                }
            }
            else if (ToUnits == PressureUnits.MPAA)
            {
                switch (FromUnits)
                {
                    case PressureUnits.PSIA:
                        res = Value * 0.006894757;
                        break;

                    case PressureUnits.BARA:
                        res = Value / 10;
                        break;

                    case PressureUnits.MM_HGA:
                        res = Value * 0.000133322;
                        break;

                    case PressureUnits.ATMA:
                        res = Value * ATM_CONST_MPA;
                        break;

                    case PressureUnits.MPAG:
                        res = Value + ATM_CONST_MPA;
                        break;

                    case PressureUnits.PSIG:
                        res = (Value + 14.696) * 0.006894757;
                        break;

                    case PressureUnits.BARG:
                                // Inverse of the BARG case above: bar is scaled to MPa first, then
                                // the atmosphere is added back.
                                res = Value / 10 + ATM_CONST_MPA;
                        break;

                    case PressureUnits.ATMG:
                        res = (Value + 1) * ATM_CONST_MPA;
                        break;

                    case PressureUnits.MM_HGG:
                        res = (Value + 760) * 0.000133322;
                        break;
                }            
            }
            else
            {
                // ATM_CONST_MPA is passed on to both legs so the same atmosphere is used in and
                // out. Example: 5 BARG to PSIA gives 5 / 10 + 0.101325 = 0.601325 MPa, then /
                // 0.006894757 ≈ 87.21 PSIA.
                res = ConvertPressure(Value, FromUnits, PressureUnits.MPAA, ATM_CONST_MPA);
                res = ConvertPressure(res, PressureUnits.MPAA, ToUnits, ATM_CONST_MPA);
            }
            return res;
        }

        /// <summary>
        /// Converts temperature through kelvin, with offsets as well as factors, so the order of
        /// scaling and shifting matters in each case.
        /// </summary>
        public static double ConvertTemperature(double Value, TemperatureUnits FromUnits, TemperatureUnits ToUnits)
        {
            double res = 0;

            if (FromUnits == TemperatureUnits.DEG_K)
            {
                switch (ToUnits)
                {
                    case TemperatureUnits.DEG_C:
                         res = Value - 273.15;
                        break;
                    
                    case TemperatureUnits.DEG_F:
                         // Rankine is kelvin * 1.8; Fahrenheit is that less 459.67, e.g. 373.15 K
                         // gives 671.67 °R and 212 °F.
                         res = Value * 1.8 - 459.67;
                        break;

                    case TemperatureUnits.DEG_R:
                         res = Value * 1.8;
                        break;
                        
                    case TemperatureUnits.DEG_K:
                         res = Value;
                        break;
                        
                }
            }
            else if (ToUnits == TemperatureUnits.DEG_K)
            {
                switch (FromUnits)
                {
                    case TemperatureUnits.DEG_C:
                         res = Value + 273.15;
                        break;
                    
                    case TemperatureUnits.DEG_F:
                         // The offset is added before dividing, the exact reverse of the outbound
                         // Fahrenheit case.
                         res = (Value + 459.67) / 1.8;
                        break;

                    case TemperatureUnits.DEG_R:
                         res = Value / 1.8;
                        break;
                
                }            
            }
            else
            {

                // Example: 100 DEG_C to DEG_F goes 100 + 273.15 = 373.15 K, then 373.15 * 1.8 -
                // 459.67 = 212.
                res = ConvertTemperature(Value, FromUnits, TemperatureUnits.DEG_K);
                res = ConvertTemperature(res, TemperatureUnits.DEG_K, ToUnits);
            }
            return res;
        }


        /// <summary>
        /// Converts density through kg/m³. Example: 1 GM_CC to LBM_FT3 goes 1 * 1000 = 1000 kg/m³,
        /// then 1000 / 16.01846 ≈ 62.43.
        /// </summary>
        public static double ConvertDensity(double Value, DensityUnits FromUnits, DensityUnits ToUnits)
        {
            double res = 0;

            if (FromUnits == DensityUnits.KG_M3)
            {
                switch (ToUnits)
                {                    
                    case DensityUnits.LBM_FT3:
                         res = Value / 16.01846;
                        break;
                    
                    case DensityUnits.GM_CC:
                         res = Value / 1000;
                        break;


                    // The default covers KG_M3 to KG_M3 and returns the value unchanged; the
                    // inbound switch below has no default.
                    default:
                        res = Value;
                        break;                        
                }
            }
            else if (ToUnits == DensityUnits.KG_M3)
            {
                switch (FromUnits)
                {                                        
                    case DensityUnits.LBM_FT3:
                         res = Value * 16.01846;
                        break;
                    
                    case DensityUnits.GM_CC:
                         res = Value * 1000;
                        break;                         
                }            
            }
            else
            {
                res = ConvertDensity(Value, FromUnits, DensityUnits.KG_M3);
                res = ConvertDensity(res, DensityUnits.KG_M3, ToUnits);
            }
            return res;
        }

        /// <summary>
        /// Converts heating value through KJ_DM3. MJ_M3 uses a factor of 1 because 1 kJ/dm³ equals
        /// 1 MJ/m³, and KJ_M3 is 1000 times either. Each BTU constant is multiplied on the way out
        /// and divided on the way in, so a round trip returns the input.
        /// </summary>
        public static double ConvertHeatValue(double Value, HeatValUnits FromUnits, HeatValUnits ToUnits)
        {
            double res = 0;

            if (FromUnits == HeatValUnits.KJ_DM3)
            {
                switch (ToUnits)
                {
                    case HeatValUnits.BTU_FT3:
                         res = Value * 26.839188244036336;
                        break;
                    
                    case HeatValUnits.BTU_INCH3:
                         res = Value * 0.01553193764122473;
                        break;
                    
                    case HeatValUnits.KCAL_M3:
                         // Example: 1 KJ_DM3 gives 1 / 0.004184 ≈ 239.0 KCAL_M3.
                         res = Value / 0.004184;
                        break;

                    case HeatValUnits.MJ_M3:
                         res = Value;
                        break;


                    case HeatValUnits.KJ_M3:
                         res = Value * 1000;
                        break;

                    case HeatValUnits.KJ_DM3:
                         res = Value;
                        break;
                        
                }
            }
            else if (ToUnits == HeatValUnits.KJ_DM3)
            {
                switch (FromUnits)
                {
                    case HeatValUnits.BTU_FT3:
                         res = Value / 26.839188244036336;
                        break;
                    
                    case HeatValUnits.BTU_INCH3:
                         res = Value / 0.01553193764122473;
                        break;
                    
                    case HeatValUnits.KCAL_M3:
                         res = Value * 0.004184;
                        break;

                    case HeatValUnits.MJ_M3:
                         res = Value;
                        break;


                    case HeatValUnits.KJ_M3:
                         res = Value / 1000;
                        break;                      
                }            
            }
            else
            {
                res = ConvertHeatValue(Value, FromUnits, HeatValUnits.KJ_DM3);
                res = ConvertHeatValue(res, HeatValUnits.KJ_DM3, ToUnits);
            }
            return res;
        }


        /// <summary>
        /// Converts differential pressure through INCH. The mBAR factor is ten times the KPA
        /// factor. Example: 1 PSI to KPA goes 1 * 27.6799 = 27.6799 INCH, then * 0.249089 ≈ 6.895
        /// KPA.
        /// </summary>
        public static double ConvertDP(double Value, DPUnits FromUnits, DPUnits ToUnits)
        {
            double res = 0;

            if (FromUnits == DPUnits.INCH)
            {
                switch (ToUnits)
                {
                    case DPUnits.KPA:
                         res = Value * 0.249089;
                        break;
                    
                    case DPUnits.mBAR:
                         res = Value * 2.49089;
                        break;
                    
                    case DPUnits.PSI:
                         res = Value / 27.6799;
                        break;

                    // The default covers INCH to INCH and returns the value unchanged.
                    default:
                         res = Value;
                        break;
                }
            }
            else if (ToUnits == DPUnits.INCH)
            {
                switch (FromUnits)
                {
                    case DPUnits.KPA:
                         res = Value / 0.249089;
                        break;
                    
                    case DPUnits.mBAR:
                         res = Value / 2.49089;
                        break;
                    
                    case DPUnits.PSI:
                         res = Value * 27.6799;
                        break;                
                }            
            }
            else
            {
                res = ConvertDP(Value, FromUnits, DPUnits.INCH);
                res = ConvertDP(res, DPUnits.INCH, ToUnits);
            }
            return res;
        }


        /// <summary>
        /// Converts a flow rate through MSCFD, using 1440 minutes and 24 hours per day for the
        /// per-minute and per-hour units. Example: 1 MSCFD gives 1 * 1000 / 1440 ≈ 0.694 SCFM.
        /// </summary>
        public static double ConvertFlowrate(double Value, FlowrateUnits FromUnits, FlowrateUnits ToUnits)
        {
            double res = 0;

            // Checked before the hub branches, so a target of ABPD returns the input as given,
            // whatever the source unit.
            if (ToUnits == FlowrateUnits.ABPD)
            {
                return Value;
            }

            if (FromUnits == FlowrateUnits.MSCFD)
            {
                switch (ToUnits)
                {
                    case FlowrateUnits.SCFM:
                         res = Value * 1000 / 1440;
                        break;
                    
                    case FlowrateUnits.SCFH:
                         res = Value * 1000 / 24;
                        break; 

                    case FlowrateUnits.GPM:
                         res = Value * 1000 * 7.48052 / 1440;
                        break;
                    
                    case FlowrateUnits.BPD:
                         res = Value * 1000 * 0.178108;
                        break; 

                     case FlowrateUnits.BPH:
                         res = Value * 1000 * 0.178108 / 24;
                        break;

                     case FlowrateUnits.KSM3D:
                         // KSM3D omits the * 1000 that SM3D has, so for the same input the SM3D
                         // result is 1000 times the KSM3D one.
                         res = Value * 0.02831685;
                        break;

                     case FlowrateUnits.SM3D:
                         res = Value * 1000 * 0.02831685;
                        break;

                     case FlowrateUnits.SM3M:
                         res = Value * 1000 / 1440 * 0.02831685;
                        break;

                     case FlowrateUnits.SM3H:
                         res = Value * 1000 / 24 * 0.02831685;
                        break;

                     case FlowrateUnits.MSCFD:
                         res = Value;
                        break;

                    default:
                        break;            
                }            
            }
            else if (ToUnits == FlowrateUnits.MSCFD)
            {
                switch (FromUnits)
                {
                    case FlowrateUnits.SCFM:
                         res = Value / 1000 * 1440;
                        break;
                    
                    case FlowrateUnits.SCFH:
                         res = Value / 1000 * 24;
                        break; 

                    case FlowrateUnits.GPM:
                         // 7480.52 is 1000 * 7.48052, the outbound GPM constants combined, so GPM
                         // round trips to the input.
                         res = Value * 24 * 60 / 7480.52 ;
                        break;
                    
                    case FlowrateUnits.BPD:
                         res = Value / (1000 * 0.178108);
                        break; 

                     case FlowrateUnits.BPH:
                        res = Value * 24 / (1000 * 0.178108);
                        break;

                     case FlowrateUnits.KSM3D:
                        res = Value / 0.02831685;
                        break;

                     case FlowrateUnits.SM3D:
                        res = Value / 1000 / 0.02831685;
                        break;

                     case FlowrateUnits.SM3M:
                        res = Value / 1000 * 1440 / 0.02831685;
                        break;

                     case FlowrateUnits.SM3H:
                        res = Value / 1000 * 24 / 0.02831685;
                        break;
                      }            
            }
            else
            {
                // Example: 100 SCFH to SM3H goes 100 / 1000 * 24 = 2.4 MSCFD, then 2.4 * 1000 / 24
                // * 0.02831685 ≈ 2.832 SM3H.
                res = ConvertFlowrate(Value, FromUnits, FlowrateUnits.MSCFD);
                res = ConvertFlowrate(res, FlowrateUnits.MSCFD, ToUnits);
            }
            return res;
        }

        /// <summary>
        /// Converts a mass rate through LBS, using 0.453592 kg per lb and 60, 3600 and 86400
        /// seconds per minute, hour and day. Example: 1 LBS gives 86400 / 1000 = 86.4 MLBD.
        /// </summary>
        public static double ConvertMassFlowrate(double Value, MassUnits FromUnits, MassUnits ToUnits)
        {
            double res = 0;

            if (FromUnits == MassUnits.LBS)
            {
                switch (ToUnits)
                {
                    case MassUnits.MLBD:
                        res = Value * 86400 / 1000;
                        break;

                    case MassUnits.LBM:
                        res = Value * 60;
                        break;

                    case MassUnits.LBH:
                        res = Value * 3600;
                        break;

                    case MassUnits.LBD:
                        res = Value * 86400;
                        break;

                    case MassUnits.TOND:
                        // TOND is the kg-per-day figure divided by 1000.
                        res = Value * 0.453592*24*3600/1000;
                        break;

                    case MassUnits.KGS:
                        res = Value * 0.453592;
                        break;

                    case MassUnits.KGM:
                        res = Value * 0.453592*60;
                        break;

                    case MassUnits.KGH:
                        res = Value * 0.453592*3600;
                        break;

                    case MassUnits.KGD:
                        res = Value * 0.453592 * 24 * 3600;
                        break;

                    case MassUnits.LBS:
                        res = Value;
                        break;
                }
            }
            else if (ToUnits == MassUnits.LBS)
            {
                switch (FromUnits)
                {
                    case MassUnits.MLBD:
                        res = Value / 86400 * 1000;
                        break;

                    case MassUnits.LBM:
                        res = Value / 60;
                        break;

                    case MassUnits.LBH:
                        res = Value / 3600;
                        break;

                    case MassUnits.LBD:
                        res = Value / 86400;
                        break;

                    case MassUnits.TOND:
                        // Divides by the same product the outbound TOND case multiplies by, then
                        // restores the / 1000.
                        res = Value / (0.453592 * 24 * 3600) * 1000;
                        break;

                    case MassUnits.KGS:
                        res = Value / 0.453592;
                        break;

                    case MassUnits.KGM:
                        res = Value / (0.453592 * 60);
                        break;

                    case MassUnits.KGH:
                        res = Value / (0.453592 * 3600);
                        break;

                    case MassUnits.KGD:
                        res = Value / (0.453592 * 24 * 3600);
                        break;
                }
            }
            else
            {
                // When neither side is lb/s, the value goes in two steps through the hub.
                res = ConvertMassFlowrate(Value, FromUnits, MassUnits.LBS);
                // Example: 3600 KGH to LBH goes 3600 / (0.453592 * 3600) ≈ 2.2046 lb/s, then *
                // 3600 ≈ 7936.6 LBH.
                res = ConvertMassFlowrate(res, MassUnits.LBS, ToUnits);
            }
            return res;
        }


        /// <summary>
        /// Returns the display text for a length unit; the empty default is reached only by a value
        /// outside the enum, such as a cast integer.
        /// </summary>
        public static string getLengthUnitSymbol(LenghtUnits unit)
        {
            String res;

            switch (unit)
            {
                case LenghtUnits.INCH: res = "inch"; break;
                case LenghtUnits.MM: res = "mm"; break;
                default: res = ""; break;

            }
            return res;
        }

        /// <summary>
        /// Maps each viscosity member to its display text, with the empty string for values outside
        /// the enum.
        /// </summary>
        public static string getViscosityUnitSymbol(ViscosityUnits unit)
        {
            String res;

            switch (unit)
            {
                case ViscosityUnits.PAS: res = "Pa s"; break;
                case ViscosityUnits.P: res = "P"; break;
                case ViscosityUnits.CP: res = "cP"; break;
                case ViscosityUnits.KG_MH: res = "kg/m h"; break;
                case ViscosityUnits.KGS_M2: res = "kg s/m²"; break;
                case ViscosityUnits.LBS_INCH2: res = "lb s/in"; break;
                case ViscosityUnits.LBS_FT2: res = "lb s/ft²"; break;
                case ViscosityUnits.LB_FTS: res = "lb/ ft s"; break;

                default: res = ""; break;

            }
            return res;
        }

        /// <summary>
        /// Absolute and gauge members of the same base unit are told apart only by the "Abs" or
        /// "Gage" wording, or the A and G suffix for psi.
        /// </summary>
        public static string getPressureUnitSymbol(PressureUnits unit)
        {
            String res;

            switch (unit)
            {
                case PressureUnits.PSIA: res = "PSIA"; break;
                case PressureUnits.BARA: res = "BAR Abs"; break;
                case PressureUnits.MM_HGA: res = "mmHg Abs"; break;
                case PressureUnits.ATMA: res = "Atm Abs"; break;
                case PressureUnits.MPAG: res = "MPa Gage"; break;
                case PressureUnits.PSIG: res = "PSIG"; break;
                case PressureUnits.BARG: res = "BAR Gage"; break;
                case PressureUnits.ATMG: res = "Atm Gage"; break;
                case PressureUnits.MM_HGG: res = "mmHg Gage"; break;
                case PressureUnits.MPAA: res = "MPa Abs"; break;

                default: res = ""; break;

            }
            return res;
        }

        /// <summary>
        /// Kelvin is shown as "K" with no degree sign, while the other three scales carry one.
        /// </summary>
        public static string getTemperatureUnitSymbol(TemperatureUnits unit)
        {
            String res;

            switch (unit)
            {
                case TemperatureUnits.DEG_C: res = "°C"; break;
                case TemperatureUnits.DEG_F: res = "°F"; break;
                case TemperatureUnits.DEG_R: res = "°R"; break;
                case TemperatureUnits.DEG_K: res = "K"; break;
                default: res = ""; break;

            }
            return res;
        }

        /// <summary>
        /// Returns the density display text used by callers such as the steam property table.
        /// </summary>
        public static string getDensityUnitSymbol(DensityUnits unit)
        {
            String res;

            switch (unit)
            {
                case DensityUnits.KG_M3: res = "kg/m³"; break;
                case DensityUnits.LBM_FT3: res = "lb/ft³"; break;
                case DensityUnits.GM_CC: res = "gm/cc"; break;
                default: res = ""; break;

            }
            return res;
        }

        /// <summary>
        /// Returns the heating-value display text, one per HeatValUnits member.
        /// </summary>
        public static string getHeatValUnitSymbol(HeatValUnits unit)
        {
            String res;

            switch (unit)
            {
                case HeatValUnits.BTU_FT3: res = "BTU/ft³"; break;
                case HeatValUnits.BTU_INCH3: res = "BTU/in³"; break;
                case HeatValUnits.KCAL_M3: res = "Kcal/m³"; break;
                case HeatValUnits.MJ_M3: res = "MJ/m³"; break;
                case HeatValUnits.KJ_M3: res = "KJ/m³"; break;
                case HeatValUnits.KJ_DM3: res = "KJ/dm³"; break;

                default: res = ""; break;

            }
            return res;
        }

        /// <summary>
        /// Each flow-rate symbol is the member's own name as text.
        /// </summary>
        public static string getFlowrateUnitSymbol(FlowrateUnits unit)
        {
            String res;

            switch (unit)
            {
                case FlowrateUnits.MSCFD: res = "MSCFD"; break;
                case FlowrateUnits.BPD: res = "BPD"; break;
                case FlowrateUnits.BPH: res = "BPH"; break;
                case FlowrateUnits.GPM: res = "GPM"; break;
                case FlowrateUnits.SCFH: res = "SCFH"; break;
                case FlowrateUnits.SCFM: res = "SCFM"; break;
                case FlowrateUnits.ABPD: res = "ABPD"; break;
                case FlowrateUnits.KSM3D: res = "KSM3D"; break;
                case FlowrateUnits.SM3D: res = "SM3D"; break;
                case FlowrateUnits.SM3M: res = "SM3M"; break;
                case FlowrateUnits.SM3H: res = "SM3H"; break;

                default: res = ""; break;

            }
            return res;
        }

        /// <summary>
        /// Takes a FlowrateUnits value and returns a mass-rate name matching a MassUnits member.
        /// The four metric members give TOND, KGD, KGM and KGH and the rest give lb-based names, so
        /// several inputs share one result: SCFM and GPM both give LBM, SCFH and BPH both give LBH,
        /// and BPD and ABPD both give LBD.
        /// </summary>
        public static string getMassUnitSymbol(FlowrateUnits unit)
        {
            String res;

            switch (unit)
            {
                case FlowrateUnits.KSM3D: res = "TOND"; break;
                case FlowrateUnits.SM3D: res = "KGD"; break;
                case FlowrateUnits.SM3M: res = "KGM"; break;
                case FlowrateUnits.SM3H: res = "KGH"; break;

                case FlowrateUnits.MSCFD: res = "MLBD"; break;
                case FlowrateUnits.SCFM: res = "LBM"; break;
                case FlowrateUnits.SCFH: res = "LBH"; break;
                case FlowrateUnits.GPM: res = "LBM"; break;
                case FlowrateUnits.BPD: res = "LBD"; break;
                case FlowrateUnits.BPH: res = "LBH"; break;
                case FlowrateUnits.ABPD: res = "LBD"; break;

                default: res = ""; break;

            }
            return res;
        }


        /// <summary>
        /// The INCH member is shown as "InchH2O", while the other differential-pressure symbols
        /// match their member names.
        /// </summary>
        public static string getDPUnitSymbol(DPUnits unit)
        {
            String res;

            switch (unit)
            {
                case DPUnits.INCH: res = "InchH2O"; break;
                case DPUnits.PSI: res = "PSI"; break;
                case DPUnits.mBAR: res = "mBAR"; break;
                case DPUnits.KPA: res = "KPA"; break;

                default: res = ""; break;

            }
            return res;
        }
    }
}
