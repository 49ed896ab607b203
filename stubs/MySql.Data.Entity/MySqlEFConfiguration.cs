// Stand-in for the MySQL provider for Entity Framework 6 (packages MySql.Data.Entity and
// MySql.Data.EntityFramework), which NuGet does not serve here. It registers MySql.Data's ADO.NET
// factory with EF, describes the store types the model uses and turns the command trees of the
// program's jobs into MySQL text; MySql.Data does all the database work.
using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;
using MySql.Data.MySqlClient;

namespace MySql.Data.Entity
{
    public class MySqlEFConfiguration : DbConfiguration
    {
        public MySqlEFConfiguration()
        {
            // Registers only the ADO.NET factory and the provider services here; the MySQL
            // configuration also registers more services, among them a migration SQL generator.
            SetProviderFactory("MySql.Data.MySqlClient", MySqlClientFactory.Instance);
            SetProviderServices("MySql.Data.MySqlClient", new MySqlProviderServices());
        }
    }

    public class MySqlProviderServices : DbProviderServices
    {
        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // A fixed token that ignores the connection; the MySQL provider asks the server for
            // its version.
            return "MySQL";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new MySqlProviderManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new MySqlCommand();
            command.CommandText = new MySqlSqlGenerator(command).Generate(commandTree);
            return CreateCommandDefinition(command);
        }
    }

    /// <summary>
    /// Exactly the store types that the model's storage part uses.
    /// </summary>
    public class MySqlProviderManifest : DbXmlEnabledProviderManifest
    {
        private const string Manifest =
            "<ProviderManifest Namespace=\"MySql\" xmlns=\"http://schemas.microsoft.com/ado/2006/04/edm/providermanifest\"><Types>" +
            "<Type Name=\"int\" PrimitiveTypeKind=\"Int32\"/><Type Name=\"bool\" PrimitiveTypeKind=\"Boolean\"/>" +
            "<Type Name=\"datetime\" PrimitiveTypeKind=\"DateTime\"><FacetDescriptions><Precision DefaultValue=\"0\" Constant=\"true\"/></FacetDescriptions></Type>" +
            "<Type Name=\"varchar\" PrimitiveTypeKind=\"String\"><FacetDescriptions><MaxLength DefaultValue=\"255\" Constant=\"true\"/>" +
            "<Unicode DefaultValue=\"true\" Constant=\"true\"/><FixedLength DefaultValue=\"false\" Constant=\"true\"/></FacetDescriptions></Type>" +
            "<Type Name=\"decimal\" PrimitiveTypeKind=\"Decimal\"><FacetDescriptions><Precision DefaultValue=\"18\" Constant=\"true\"/>" +
            "<Scale DefaultValue=\"2\" Constant=\"true\"/></FacetDescriptions></Type>" +
            "<Type Name=\"longblob\" PrimitiveTypeKind=\"Binary\"><FacetDescriptions><MaxLength DefaultValue=\"2147483647\" Constant=\"true\"/>" +
            "<FixedLength DefaultValue=\"false\" Constant=\"true\"/></FacetDescriptions></Type>" +
            "</Types></ProviderManifest>";

        public MySqlProviderManifest() : base(XmlReader.Create(new StringReader(Manifest)))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            return TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind));
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            // Takes the first store type of the same primitive kind and ignores facets, unlike the
            // MySQL manifest, which chooses by facets such as length.
            return TypeUsage.CreateDefaultTypeUsage(GetStoreTypes().First(t => t.PrimitiveTypeKind == kind));
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            throw new NotSupportedException(informationType);
        }
    }
}
