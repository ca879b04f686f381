/*
 * Exercises the settings view models, JpkSettingsService persistence and several small helpers.
 * Each test class instance gets its own temporary folder named by a new GUID, and Dispose deletes
 * it. The persistence tests write through one JpkSettingsService and check the result with a fresh
 * one on the same file. That way the values are proven to come from the file, not from memory.
 */
using PrilaDex.JPK.ApplicationLayer.Domain;
using PrilaDex.JPK.ApplicationLayer.Helpers;
using PrilaDex.JPK.ViewLayer.ViewModels;
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Xunit;

namespace PrilaDex.JPK.Tests
{
    public class SettingsAndDialogTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own GUID folder, and
        /// tests never share a settings file.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private string FilePath => Path.Combine(folder, "jpk.xml");

        public void Dispose()
        {
            if (Directory.Exists(folder))
            {
                // The recursive delete removes the settings file together with the folder.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SettingsServiceWritesItsFileAndANewInstanceReadsItBack()
        {
            var service = new JpkSettingsService(FilePath);
            service.JpkDirectoryPath = "C:\\JPK";
            service.ArchivalPaths.Add(new ArchivalPath { Path = "C:\\JPK\\2023" });
            service.SignStoreLocation = StoreLocation.LocalMachine;
            service.SignStoreName = StoreName.Root;
            service.Save();

            // A second instance on the same path can only see what Save wrote to the file.
            var read = new JpkSettingsService(FilePath);

            Assert.Equal("C:\\JPK", read.JpkDirectoryPath);
            Assert.Equal("C:\\JPK\\2023", Assert.Single(read.ArchivalPaths).Path);
            Assert.Equal(StoreLocation.LocalMachine, read.SignStoreLocation);
            Assert.Equal(StoreName.Root, read.SignStoreName);
        }

        [Fact]
        public void UsedPathsSaveCommandWritesTheEditedList()
        {
            // The view model works through JpkArchivalPathSettings over the service, so
            // SaveCommand has to reach the file through that wrapper.
            var model = new UsedPathsViewModel(new JpkArchivalPathSettings(new JpkSettingsService(FilePath)));
            model.UsedPathsList.Add(new ArchivalPath { Path = "D:\\Archiwum" });

            model.SaveCommand.Execute(null);

            Assert.Equal("D:\\Archiwum", Assert.Single(new JpkSettingsService(FilePath).ArchivalPaths).Path);
        }

        [Fact]
        public void DirectorySettingsSaveStoresThePath()
        {
            // Save is called without Validate, so the path does not have to exist on the test
            // machine.
            var model = new JpkDirectorySettingsViewModel(new JpkSettingsService(FilePath));
            model.JpkDirectoryPath = "E:\\Pliki JPK";

            model.Save();

            Assert.Equal("E:\\Pliki JPK", new JpkSettingsService(FilePath).JpkDirectoryPath);
        }

        [Fact]
        public void SignSettingsSaveStoresTheStore()
        {
            var model = new JpkSignSettingsViewModel(new JpkSettingsService(FilePath));
            // The lists hold every enum member, so both chosen values are valid options before
            // they are set.
            Assert.Contains(StoreLocation.LocalMachine, model.StoreLocations);
            Assert.Contains(StoreName.TrustedPeople, model.StoreNames);
            model.StoreLocation = StoreLocation.LocalMachine;
            model.StoreName = StoreName.TrustedPeople;

            model.Save();

            var read = new JpkSettingsService(FilePath);
            Assert.Equal(StoreLocation.LocalMachine, read.SignStoreLocation);
            Assert.Equal(StoreName.TrustedPeople, read.SignStoreName);
        }

        [Fact]
        public void EmailValidatorAcceptsAndRejects()
        {
            // The rejected cases are, in order: empty, null, no @ sign, an empty part before @, a
            // domain with no dot, and a doubled @.
            Assert.True(EmailValidator.IsEmailValid("biuro@firma.com.pl"));
            Assert.False(EmailValidator.IsEmailValid(""));
            Assert.False(EmailValidator.IsEmailValid(null));
            Assert.False(EmailValidator.IsEmailValid("biuro.firma.pl"));
            Assert.False(EmailValidator.IsEmailValid("@firma.pl"));
            Assert.False(EmailValidator.IsEmailValid("biuro@firma"));
            Assert.False(EmailValidator.IsEmailValid("biuro@@firma.pl"));
        }

        [Fact]
        public void ChooseRepositoryAndModuleTurnsTheAnyEntryIntoNoFilter()
        {
            // The first array feeds Modules and the second Repositories, matching the values set
            // on the next two lines.
            var model = new ChooseRepositoryAndModuleViewModel(new[] { "HM", "FK" }, new[] { "Archiwum" });
            model.Repository = "Archiwum";
            model.Module = "FK";

            // Choosing the first entry of each list, the "-- dowolny --" item, sets the property
            // to string.Empty, meaning no filter.
            model.Repository = model.Repositories[0];
            model.Module = model.Modules[0];

            Assert.Equal("-- dowolny --", model.Modules[0]);
            Assert.Equal(string.Empty, model.Repository);
            Assert.Equal(string.Empty, model.Module);
        }

        [Fact]
        public void MessagesManagerTellsAStoredFalseFromAMissingMessage()
        {
            // Get answers false both for a stored false and for a name never added, so only Exist
            // tells the two apart.
            var manager = new MessagesManager();
            manager.Add("Ostrzeżenie", false);

            Assert.True(manager.Exist("Ostrzeżenie"));
            Assert.False(manager.Get("Ostrzeżenie"));
            Assert.False(manager.Exist("Inny"));
            Assert.False(manager.Get("Inny"));
        }
    }
}
