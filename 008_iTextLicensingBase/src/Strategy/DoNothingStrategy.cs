/*
 * Strategy whose three callbacks all do nothing.
 */
namespace iText.Licensing.Base.Strategy {
    public sealed class DoNothingStrategy : IStrategy {
        public void OnFailure() {
        }

        public void OnSuccess() {
        }

        public void OnProcessing() {
        }
    }
}
