/*
 * Checks how the command-line parsers turn a single switch into a role or an export-confirmation
 * setting. Each case is passed to the static lookups as a one-element argument array.
 */
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.Toolkit;
using Xunit;

namespace Galtarix.Eclipse.Tests
{
    public class CommandLineTests
    {
        /// <summary>
        /// These cases show the accepted forms. The prefix may be /, - or --, the separator = or :,
        /// the value may be quoted, and the switch name takes any case. The value may be a letter,
        /// a number, a short name or a full name, yet "Scanner" spelt out gives Error. A switch
        /// other than role gives NotSupport.
        /// </summary>
        [Theory]
        [InlineData("/role=none", RoleType.None)]
        [InlineData("-role=s", RoleType.Scanner)]
        [InlineData("--role:2", RoleType.Indexer)]
        [InlineData("/role='exporter'", RoleType.Exporter)]
        [InlineData("/ROLE=o", RoleType.Operator)]
        [InlineData("/role=5", RoleType.Administrator)]
        [InlineData("/role=std", RoleType.Standalone)]
        [InlineData("/role=Scanner", RoleType.Error)]
        [InlineData("/other=1", RoleType.NotSupport)]
        public void RoleSwitchGivesItsRole(string argument, RoleType expected)
        {
            Assert.Equal(expected, AppRole.GetRoleTypeByArgument(new[] { argument }));
        }

        /// <summary>
        /// Only 0 and 1, bare or double-quoted, are accepted, and any other value gives Error. An
        /// argument list without this switch gives None rather than an error.
        /// </summary>
        [Theory]
        [InlineData("/disableexportconfirmation=0", EnumDisableExportConfirmation.No)]
        [InlineData("-DisableExportConfirmation=\"1\"", EnumDisableExportConfirmation.Yes)]
        [InlineData("/disableexportconfirmation=2", EnumDisableExportConfirmation.Error)]
        [InlineData("/role=s", EnumDisableExportConfirmation.None)]
        public void ExportConfirmationSwitchGivesItsValue(string argument, EnumDisableExportConfirmation expected)
        {
            Assert.Equal(expected, CommandLineArgs.GetDisableExportConfirmationByArgument(new[] { argument }));
        }
    }
}
