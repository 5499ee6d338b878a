using AudioGame1;
using Xunit;

namespace AudioGame1.Tests
{
    // Account creation, login and password change send MyHash.ComputeHash of the password.
    public class MyHashTests
    {
        [Fact]
        public void SamePasswordGivesSameHashAndVerifies()
        {
            string hash = MyHash.ComputeHash("secret");
            Assert.Equal(hash, MyHash.ComputeHash("secret"));
            Assert.NotEqual(hash, MyHash.ComputeHash("Secret"));
            Assert.True(MyHash.VerifyHash("secret", "SHA256", hash));
            Assert.False(MyHash.VerifyHash("other", "SHA256", hash));
        }
    }
}
