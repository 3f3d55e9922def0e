/*
 * An Entity Framework convention that, for each property carrying DecimalPrecisionAttribute,
 * checks its values and sets the column's precision and scale; WelveNixDB registers it in
 * OnModelCreating.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace WelveNix.DBModel
{
    public class DecimalPrecisionAttributeConvention : PrimitivePropertyAttributeConfigurationConvention<DecimalPrecisionAttribute>
    {

        public override void Apply(System.Data.Entity.ModelConfiguration.Configuration.ConventionPrimitivePropertyConfiguration configuration, DecimalPrecisionAttribute attribute)
        {

            // For example, (18, 2) passes, while (10, 12) or (0, 0) throws while the model is
            // being built.
            if (attribute.Precision < 1 || attribute.Precision > 38)
            {

                throw new InvalidOperationException("Precision must be between 1 and 38.");

            }

            if (attribute.Scale > attribute.Precision)
            {

                throw new InvalidOperationException("Scale must be between 0 and the Precision value.");

            }

            configuration.HasPrecision(attribute.Precision, attribute.Scale);

        }

    }
}
