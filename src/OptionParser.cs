using System;
using System.Text.RegularExpressions;
using ReportingExecutorLib.Configuration;

namespace ExecutorForm
{
    public class OptionParser
    {
        // 옵션으로 추출된 설정
        Config option = new Config();

        // 설정파일명
        public string ConfigFile { get { return configFile; } }
        string configFile = null;

        // 설정파일 없는지 여부
        public bool NoConfigFile { get { return noConfigFile; } }
        bool noConfigFile = false;


        public string Usage
        {
            get
            {
                return
@"Usage
Executor [options]

Options
    -{section}.{key} {value}
        커맨드 라인에서 설정을 할 수 있다. section과 key를 적고 한 칸 띄운 후에 해당 설정 키의 값을 적는다. 잘못된 값은 무시된다. 값이 띄어쓰기를 포함 하고 있을때에는 큰따옴표로 묶는다.

    -c {filename}
        기본값으로 정해져 있는 설정파일인 config.ini대신 다른 설정 파일을 사용한다. -nc 옵션과는 같이 쓸 수 없다.

    -nc
        설정파일을 전혀 사용하지 않고, 기본 설정으로만 구동한다. -c 옵션과는 같이 쓸 수 없다.
";
            }
        }

        public OptionParser()
        {
        }

        public Config Parse(string[] arg)
        {
            // Matches "-section.key". It is checked before the plain option pattern so that dotted
            // arguments are never treated as -c or -nc.
            Regex overWritePattern = new Regex(@"^-.+\..+");
            Regex optionPattern = new Regex(@"^-.+");

            for (int i = 0; i < arg.Length; i++)
            {
                string o = arg[i];

                if (overWritePattern.IsMatch(o))
                {
                    // Drops the leading '-' and splits at the first '.', so "-CONFIG.ADDRESS" gives
                    // ["CONFIG", "ADDRESS"]; a '-' in either part and a '.' in the key are kept.
                    string[] kv = o.Substring(1).Split(new[] { '.' }, 2);

                    // Takes the next argument as the value. A flag with no value after it is ignored.
                    if (i + 1 < arg.Length)
                    {
                        this.option[kv[0], kv[1]] = arg[i + 1];
                    }

                    // call next "i" - value
                    i++;
                }
                else if (optionPattern.IsMatch(o))
                {
                    // Unknown options that start with '-' fall through and are ignored. They do
                    // not consume the next argument.
                    if (o == "-c")
                    {
                        if (NoConfigFile)
                        {
                            throw new Exception("Option '-c' and '-nc' can not be used simultaneously");
                        }

                        // A trailing -c with no file name leaves the default file in use.
                        if (i + 1 < arg.Length)
                        {
                            configFile = arg[i + 1];
                        }
                        i++;
                    }
                    else if (o == "-nc")
                    {
                        if (configFile != null)
                        {
                            throw new Exception("Option '-c' and '-nc' can not be used simultaneously");
                        }
                        noConfigFile = true;
                    }
                }
            }

            return this.option;
        }
    }
}
