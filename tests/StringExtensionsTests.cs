/*
 * Checks the address helpers of StringExtensions on literal addresses; none of the tests touch the
 * fixture or storage.
 */
using System.Collections.Generic;
using SYBEVAN.Common.Extensions;
using Xunit;

namespace SYBEVAN.Tests
{
    public class StringExtensionsTests
    {
        [Fact]
        public void GetDomain_is_the_first_label_after_the_at_sign()
        {
            Assert.Equal("acme", StringExtensions.GetDomain("john.doe@acme.co.uk"));
        }

        [Fact]
        public void GetCompany_is_the_domain_with_a_capital_first_letter()
        {
            Assert.Equal("Acme", StringExtensions.GetCompany("john@acme.com"));
        }

        [Fact]
        public void CheckIfAllEmailAreInDomain_of_a_list_is_false_when_one_is_elsewhere()
        {
            // Only the first label after the at sign is compared, so acme.org passes against
            // acme.com, while a single other.com fails the whole list.
            Assert.True(StringExtensions.CheckIfAllEmailAreInDomain(new List<string> { "a@acme.com", "b@acme.org" }, "boss@acme.com"));
            Assert.False(StringExtensions.CheckIfAllEmailAreInDomain(new List<string> { "a@acme.com", "b@other.com" }, "boss@acme.com"));
        }

        [Fact]
        public void CheckIfAllEmailAreInDomain_of_one_email_compares_its_domain()
        {
            // The single-address overload follows the same rule, so acme.net matches acme.com.
            Assert.True(StringExtensions.CheckIfAllEmailAreInDomain("a@acme.net", "boss@acme.com"));
            Assert.False(StringExtensions.CheckIfAllEmailAreInDomain("a@other.com", "boss@acme.com"));
        }
    }
}
