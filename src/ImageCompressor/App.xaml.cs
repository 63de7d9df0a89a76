/*
 * On application exit, deletes the compression service's temporary folder if it exists, and holds
 * settings loaded once for the whole app.
 */
using System;
using System.Windows;
using ImageCompressor.Models.Settings;
using ImageCompressor.Services;
using ImageCompressor.Views;
using HandyControl.Controls;
using System.IO;
using ImageCompressor.Views.Drawer;

namespace ImageCompressor {
    public partial class App : System.Windows.Application {
        /// <summary>
        /// Loaded once by the static initializer, so every reader shares one instance.
        /// </summary>
        public static AppSettings Settings { get; } = SettingsManager.LoadSettings();
        
        private void Application_Exit(object sender, ExitEventArgs e)
        {
            // Check if the directory exists
            if (Directory.Exists(CompressionService.GetTmpFolderPathWithFolder()))
            {
                TryDeleteTmpDirectory();
            }
        }
        
        private void TryDeleteTmpDirectory() {
            DrawerContentView.ImageCoverFlow = null;
            
            try {
                // The recursive flag removes the folder along with all its files and subfolders.
                Directory.Delete(CompressionService.GetTmpFolderPathWithFolder(), true);
            } catch (Exception ex) {
                // A failed delete is only written to the console, so shutdown still continues.
                Console.WriteLine("An exception occurred: " + ex.Message);
            }
        }
    }
}
