/*
 * Tests SurveyMaster against the questions.xml in the test run's base folder and against the SDK
 * singleton's shared mouse list.
 */
using Microsoft.Multipoint.Sdk;
using Xunit;

namespace Region.Tests
{
    public class SurveyMasterTests
    {
        [Fact]
        public void ReadXMLFileReturnsTheShippedQuestionsInOrder()
        {
            string[] questions = new SurveyMaster().ReadXMLFile();

            Assert.Equal(new[]
            {
                "Did you enjoy the event?",
                "Were the talks useful to you?",
                "Would you come to this event again?",
            }, questions);
        }

        [Fact]
        public void InitializedConnectedMiceNumbersTheDevicesByTheirPlace()
        {
            var devices = MultipointSdk.Instance.MouseDeviceList;
            // Both devices start with Id 7, so getting 0 and 1 shows each Id is overwritten by its
            // place in the list.
            devices.Add(new DeviceInfo("first") { Id = 7 });
            devices.Add(new DeviceInfo("second") { Id = 7 });

            new SurveyMaster().InitializedConnectedMice();

            // This expects the singleton's list to hold only these two devices.
            Assert.Equal(new[] { 0, 1 }, devices.ConvertAll(d => d.Id));
        }
    }
}
