/*
 * Collects one set of timber service class factors in a fixed order: kdef, then the five kmod
 * values from permanent to instantaneous. When the set is complete it hands the filled object to a
 * callback and resumes the caller's chain at the supplied next step. The owner decides through the
 * callback where the factors are stored.
 */
using Fluent.StruXML.Common;
using System;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Shells.Panel {
    public class ServiceClassFactorBuilder<TNext> :
        IServiceClassKdefBuilder<IServiceClassKmodPermanentBuilder<IServiceClassKmodLongTermBuilder<IServiceClassKmodMediumTermBuilder<IServiceClassKmodShortTermBuilder<IServiceClassKmodInstantaneousBuilder<TNext>>>>>>,
        IServiceClassKmodPermanentBuilder<IServiceClassKmodLongTermBuilder<IServiceClassKmodMediumTermBuilder<IServiceClassKmodShortTermBuilder<IServiceClassKmodInstantaneousBuilder<TNext>>>>>,
        IServiceClassKmodLongTermBuilder<IServiceClassKmodMediumTermBuilder<IServiceClassKmodShortTermBuilder<IServiceClassKmodInstantaneousBuilder<TNext>>>>,
        IServiceClassKmodMediumTermBuilder<IServiceClassKmodShortTermBuilder<IServiceClassKmodInstantaneousBuilder<TNext>>>,
        IServiceClassKmodShortTermBuilder<IServiceClassKmodInstantaneousBuilder<TNext>>,
        IServiceClassKmodInstantaneousBuilder<TNext> {
        private readonly TNext next;
        private readonly Action<Service_class_factors> onComplete;
        /// <summary>
        /// A fresh factors object for each builder; the callback receives this same instance.
        /// </summary>
        private readonly Service_class_factors factors = new Service_class_factors();

        public ServiceClassFactorBuilder(TNext next, Action<Service_class_factors> onComplete) {
            this.next = next;
            this.onComplete = onComplete;
        }

        public IServiceClassKmodPermanentBuilder<IServiceClassKmodLongTermBuilder<IServiceClassKmodMediumTermBuilder<IServiceClassKmodShortTermBuilder<IServiceClassKmodInstantaneousBuilder<TNext>>>>> SetKdef(double kdef) {
            factors.Kdef = kdef;
            return this;
        }

        public IServiceClassKmodLongTermBuilder<IServiceClassKmodMediumTermBuilder<IServiceClassKmodShortTermBuilder<IServiceClassKmodInstantaneousBuilder<TNext>>>> SetKmodPermanent(double kmodPermanent) {
            factors.Kmod_permanent = kmodPermanent;
            return this;
        }

        public IServiceClassKmodMediumTermBuilder<IServiceClassKmodShortTermBuilder<IServiceClassKmodInstantaneousBuilder<TNext>>> SetKmodLongTerm(double kmodLongTerm) {
            factors.Kmod_long_term = kmodLongTerm;
            return this;
        }

        public IServiceClassKmodShortTermBuilder<IServiceClassKmodInstantaneousBuilder<TNext>> SetKmodMediumTerm(double kmodMediumTerm) {
            factors.Kmod_medium_term = kmodMediumTerm;
            return this;
        }

        public IServiceClassKmodInstantaneousBuilder<TNext> SetKmodShortTerm(double kmodShortTerm) {
            factors.Kmod_short_term = kmodShortTerm;
            return this;
        }

        /// <summary>
        /// Only this last step calls onComplete, so a chain stopped earlier stores nothing. The
        /// callback runs before next is returned, so whatever it writes is already in place when
        /// the caller continues.
        /// </summary>
        public TNext SetKmodInstantaneous(double kmodInstantaneous) {
            factors.Kmod_instantaneous = kmodInstantaneous;
            onComplete(factors);
            return next;
        }
    }
}
