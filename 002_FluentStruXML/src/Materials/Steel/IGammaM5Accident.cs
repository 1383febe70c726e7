/*
 * Last partial-factor step; the yield strengths follow, starting at 16.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IGammaM5Accident
    {
       IYieldStrength16 SetGammaM5Accident (double gammaM5);

    }
}
