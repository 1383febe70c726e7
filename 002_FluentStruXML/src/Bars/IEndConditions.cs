/*
 * Picks start or end release settings; Return goes back to the owning builder.
 */
namespace Fluent.StruXML.Bars
{
   public interface IEndConditions<out TBuilder>
   {

       IReleaseConditions<IEndConditions<TBuilder>> StartRelease();
       IReleaseConditions<IEndConditions<TBuilder>> EndRelease();

       TBuilder Return();
   }

 
}
