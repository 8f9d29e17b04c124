/*
 * Records one link between a provider inspection and a consumer inspection: both ends, the
 * evaluation index on each side, and the target the link was made as. RoleOf tells which side a
 * given inspection is on, either by object reference or by unique ID.
 */
using Misc;

namespace InspectionManagerLib
{
    public class NodeLinkInformation
    {
        public readonly InspectionLinkTarget LinkedAs;
        public readonly InspectionBase ProviderInspection;
        public readonly InspectionBase ConsumerInspection;

        public readonly int ProviderEvalulationIndex;
        /// <summary>
        /// Unlike the other fields this one is not readonly and can be reassigned after
        /// construction.
        /// </summary>
        public int ConsumerEvalulationIndex;

        /// <summary>
        /// Compares references only, so a distinct object with the same ID yields Unknown; the
        /// provider is tested first, so an object at both ends counts as IsProvider.
        /// </summary>
        public Misc.Enumerations.ProviderOrConsumer RoleOf(InspectionBase insp)
        {
            if (object.ReferenceEquals(ProviderInspection, insp))
                return Misc.Enumerations.ProviderOrConsumer.IsProvider;
            
            if (object.ReferenceEquals(ConsumerInspection, insp))
                return Misc.Enumerations.ProviderOrConsumer.IsConsumer;
            
            return Misc.Enumerations.ProviderOrConsumer.Unknown;
        }

        public Misc.Enumerations.ProviderOrConsumer RoleOf(InspectionID inspID)
        {
            // A null end is skipped; matching uses _UniqueID equality, again checking the provider
            // side first.
            if (ProviderInspection != null && ProviderInspection._UniqueID == inspID)
                return Misc.Enumerations.ProviderOrConsumer.IsProvider;

            if (ConsumerInspection != null && ConsumerInspection._UniqueID == inspID)
                return Misc.Enumerations.ProviderOrConsumer.IsConsumer;

            return Misc.Enumerations.ProviderOrConsumer.Unknown;
        }

        public NodeLinkInformation(InspectionBase provider, int ndxProvider, InspectionBase consumer, int ndxConsumer, InspectionLinkTarget linkedAs)
        {
            ProviderInspection = provider;
            ConsumerInspection = consumer;

            ProviderEvalulationIndex = ndxProvider;
            ConsumerEvalulationIndex = ndxConsumer;

            LinkedAs = linkedAs;
        }

        public override string ToString()
        {
            // A null end contributes empty text to the concatenated string.
            return "Provider = " + ProviderInspection + " -> Consumer = " + ConsumerInspection + " (as " + LinkedAs + ")";
        }
    }
}
