/*
 * Starts the reporting executor server while the form is being built. The constructor sets up the
 * form layout and turns the command-line arguments into an option config. It then loads a base
 * config from one of three sources and lets the options override it. Finally it reads
 * CONFIG/ADDRESS and runs an ExecutorServer at that address, logging each step.
 */
using System;
using System.Windows.Forms;
using Utility.Log;
using ReportingExecutorLib.Server;
using ReportingExecutorLib.Configuration;

namespace ExecutorForm
{
    public class ExecutorForm : Form
    {
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        public static extern bool EnableEUDC(bool flag);

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "ExecutorForm";
            this.Text = "ExecutorForm";
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;

        public ExecutorForm(string[] args)
        {
            InitializeComponent();

            try
            {
                EngineLog.Info("[Executor] ReportingExecutor starting...");

                // 옵션 추출
                OptionParser option = new OptionParser();
                Config optionConfig = option.Parse(args);

                // 설정파일 추출
                Config config = null;
                EngineLog.Debug("[Executor] Server Configurating...");
                // The -nc check comes first, so a reset default config is used without reading any
                // file. Otherwise a non-empty -c name wins over the built-in default file name.
                if (WithoutConfigFile(option))
                {
                    config = ConfigFactory.GetInstance().Reset();
                }
                else if (ConfigFileGiven(option))
                {
                    config = ConfigFactory.InitInstance(option.ConfigFile);
                }
                else
                {
                    config = ConfigFactory.InitInstance(Properties.Resources.ConfigFilename);
                }
                EngineLog.Debug("[Executor] Server Configurating...ok");

                // 옵션으로 추출된 설저이 아닐 경우 설정파일의 설정으로 덮어씀
                config.OverWritedBy(optionConfig);
                EngineLog.Debug("[Executor] " + config);

                // A failed EUDC call only logs a warning, so the server still starts.
                try
                {
                    // 파일 받기시 글자깨짐 처리
                    EnableEUDC(true);
                }
                catch(Exception e)
                {
                    EngineLog.Warn("[Executor] fail to enable EUDC", e);
                }

                // 서버 구동
                string address = config["CONFIG", "ADDRESS"];
                ExecutorServer server = new ExecutorServer(address);
                EngineLog.Debug("[Executor] Server started.");
                server.Run();
                EngineLog.Debug("[Executor] Server stoped");
            }
            catch (Exception e)
            {
                // Any startup error ends here and is only logged, including the parser's -c/-nc
                // conflict, so the constructor itself does not throw.
                EngineLog.Error("[Executor] fail to run Executor", e);
            }
        }

        private static bool ConfigFileGiven(OptionParser p)
        {
            // An empty name, as from -c "", counts as not given and falls back to the default
            // file.
            return p.ConfigFile != null && p.ConfigFile != "";
        }

        private static bool WithoutConfigFile(OptionParser p)
        {
            return p.NoConfigFile;
        }
    }
}
