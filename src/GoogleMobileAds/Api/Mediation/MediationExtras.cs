using System.Collections.Generic;

namespace GoogleMobileAds.Api.Mediation
{
    /// <summary>
    /// This is an abstract class that represents Mediation extras used to set optional parameters
    /// for mediation adapters. Each method that accepts an extra must define a concrete class for
    /// the extras.
    /// </summary>
    public abstract class MediationExtras
    {
        /// <summary>
        /// Returns the fully qualified name of a given Android MediationExtrasBuilder class.
        /// </summary>
        public abstract string AndroidMediationExtraBuilderClassName { get; }

        /// <summary>
        /// Returns the fully qualified name of a given iOS MediationExtrasBuilder class.
        /// </summary>
        public abstract string IOSMediationExtraBuilderClassName { get; }

        /// <summary>
        /// Starts as an empty dictionary, so keys can be added without a null check. Add throws on
        /// a duplicate key, while the indexer overwrites it. Subclasses may replace the dictionary
        /// through the protected setter.
        /// </summary>
        public MediationExtras()
        {
            Extras = new Dictionary<string, string>();
        }

        /// <summary>
        /// Gets the extras used in ad network extras in GoogleMobileAds.common.extras package or
        /// CustomEvent.
        /// </summary>
        public Dictionary<string, string> Extras { get; protected set; }
    }
}
