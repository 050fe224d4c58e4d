/*
 * An interactive command shell for blogs: it reads lines from a TextReader, writes replies to a
 * TextWriter, and keeps a current blog, article, drop and template that commands read and replace.
 * Run registers help texts, may open a blog file named in its first argument, and then loops: it
 * writes the prompt, reads a line, splits off the first word and dispatches through a switch. The
 * blog, article and drop words pass the rest of the line to RunBlogCommand, RunArticleCommand or
 * RunDropCommand, which split it again in the same way. Any line that matches no command is handed
 * to Util.Eval with the current objects. An exception inside one loop pass is printed and the loop
 * goes on, until "exit" or the end of input.
 */
using System;
using System.IO;
using System.Xml.XPath;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Publishing;
using System.Collections;

namespace Galvirel.Applications.BlogObjects
{
    public class BlogCommander 
    {
        /// <summary>
        /// The current objects are public, and Run overwrites them from its arguments, so values
        /// set before Run are replaced. Any of them may be null, and commands that print a "No ...
        /// selected" message check for that before use.
        /// </summary>
        public Blog CurrentBlog = null;
        public Article CurrentArticle = null;
        public Drop CurrentDrop = null;
        public Template CurrentTemplate = null;
        /// <summary>
        /// Maps each command word to its usage line (Name) and description (Value). Run fills it
        /// and only the two ShowHelp overloads read it. A Hashtable with the default comparer
        /// matches keys case-sensitively.
        /// </summary>
        System.Collections.Hashtable Commands = new System.Collections.Hashtable();
        /// <summary>
        /// Only decides whether the Run loop's exception handler also prints the stack trace. The
        /// "debugmode" command sets it.
        /// </summary>
        bool DebugMode = false;
        System.IO.TextReader ConsoleIn = null;
        System.IO.TextWriter ConsoleOut = null;
        System.IO.TextWriter ConsoleError = null;

        /// <summary>
        /// The streams are stored as given, and every prompt, reply and read goes through ConsoleIn
        /// and ConsoleOut, so the shell can be driven by any reader, such as a StringReader holding
        /// a script of commands.
        /// </summary>
        public BlogCommander(TextReader inStream, TextWriter outStream, TextWriter errorStream) 
        {
            ConsoleIn = inStream;
            ConsoleOut = outStream;
            ConsoleError = errorStream;
        }

        /// <summary>
        /// Blocks until "exit" or the end of input. The help entries are added with Hashtable.Add,
        /// which throws on a key that is already present, so a second call to Run on the same
        /// instance throws before the loop starts.
        /// </summary>
        public void Run(string[] args, Blog curBlog, Article curArticle, Drop curDrop, Template curTemplate)
        {
            CurrentBlog = curBlog; 
            CurrentArticle = curArticle; 
            CurrentDrop = curDrop; 
            CurrentTemplate = curTemplate;
        
            Commands.Add("help", new DescribedString("help [command]", "Describes how to use the specified command."));
            Commands.Add("open", new DescribedString("load filename", "Loads the specified blog file and makes it the current blog."));
            Commands.Add("save", new DescribedString("save [filename]", "Saves the current blog to the file."));
            Commands.Add("list", new DescribedString("list [type]", "Lists all objects of the specified type within the current blog.\r\n----------------------------------------------------------------------\r\nlist articles\r\n  Lists all articles associated with this blog.\r\n\r\nlist drops\r\n  Lists all drops associated with this blog."));
            Commands.Add("select", new DescribedString("select [type] [id]", "Selects the specified object of specified type.\r\n----------------------------------------------------------------------\r\nselect article articleid\r\n  Selects the specified article.\r\n\r\nselect drop dropid\r\n  Selects the specified drop."));
            Commands.Add("new", new DescribedString("new [type] [args]", "Creates a new object of the specified type.\r\n----------------------------------------------------------------------\r\nnew blog [id]\r\n  Creates a new blog with the optional specified id.\r\n\r\nnew article [id]\r\n  Creates a new article with the optional specified id.\r\n\r\nnew drop [type] [id]\r\n  Creates a new drop of optional specified type with the optional specified id."));
            Commands.Add("current", new DescribedString("current [type]", "Displays the currently loaded/selected object of specified type.\r\n----------------------------------------------------------------------\r\ncurrent blog\r\n  Displays information about the currently loaded blog.\r\n\r\ncurrent article\r\n  Displays information about the currently selected article.\r\n\r\ncurrent drop\r\n  Displays information about the currently selected drop."));
            Commands.Add("blog", new DescribedString("blog [command]", "Performs a command on the current blog.\r\n----------------------------------------------------------------------\r\nblog xml\r\n  Outputs the XML for the current blog.\r\n\nblog title [new title]\r\n  Specifies a title for the current blog.\r\n\nblog publish [publishmode]\r\n  Publishes the blog. PublishMode can be: All, Blog, New, NewModified.\r\n\nblog save [filename]\r\n  Saves the blog to the specified filename.\r\n\nblog description [new description]\r\n  Specifies a description for the current blog."));
            Commands.Add("article", new DescribedString("article [command]", "Performs a command on the selected article.\r\n----------------------------------------------------------------------\r\narticle xml\r\n  Outputs the XML for the specified article.\r\n\narticle title [new title]\r\n  Specifies a title for the current article.\r\n\narticle body [/htmlencode]\r\n  Begins user input of article content with optional HTML encoding.\r\n\narticle body [bodytext] [/htmlencode]\r\n  Sets article content with optional HTML encoding.\r\n\narticle save [filename]\r\n  Saves the article to the specified filename.\r\n\narticle post\r\n  Posts the article via all known drops (publish mechanism).\r\n\narticle post [publish]\r\n  Posts the article and optionally publishes if [publish] is 'true'."));
            Commands.Add("drop", new DescribedString("drop commandlist", "Creates a command on the selected drop.\r\n----------------------------------------------------------------------\r\ndrop xml\r\n  Outputs the XML for the specified article.\r\n\r\ndrop eval\r\n  Executes a scripted function and returns the result.\r\ndrop config\r\n  Walks through all required fields of information for this drop.\r\ndrop config [setting] [value]\r\n  Sets the specified value to the specified setting"));
            Commands.Add("exit", new DescribedString("exit", "Exits this program."));

            // An optional first argument names a blog file to open at startup.
            if ( args.Length > 0 )
            {
                try
                {
                    // The last four characters must read "blog" in any case, so "site.blog" or
                    // "my.BLOG" passes. A path shorter than four characters makes Substring throw.
                    // The empty catch swallows that and any error from OpenBlog, so the shell then
                    // starts with the blog passed in.
                    if ( File.Exists( args[0] ) && args[0].Substring(args[0].Length-4).ToLower() == "blog" )
                    {
                        OpenBlog(args[0]);
                    }
                }
                catch { }
            }

            // Set by "exit" or by the end of input. Each pass handles exactly one line.
            bool quit = false;
            while (!quit)
            {
                try
                {
                    // Write, not WriteLine, so the user types on the same line as the prompt.
                    // Prompt is read on every pass, so a change takes effect at the next read.
                    ConsoleOut.Write(Prompt);
                    string strCmd = ConsoleIn.ReadLine();
                    // ReadLine returns null at end of input, which ends the loop just as 'exit'
                    // does.
                    if ( strCmd == null )
                    {
                        quit = true;
                    }
                    if ( strCmd != null )
                    {
                        string firstCmd = strCmd;
                        string cmdParams = "";
                        
                        // The line splits at its first space. "Select article a1" gives firstCmd
                        // "select" and cmdParams "article a1". A line with no space is used whole
                        // and is not lower-cased, so a lone "Exit" matches no case and falls to
                        // the default. A line that starts with a space gives an empty first word
                        // and is ignored by the "" case.
                        if ( firstCmd.IndexOf(" ") > -1 )
                        {
                            firstCmd = strCmd.Substring( 0, strCmd.IndexOf(" ") ).Trim().ToLower();
                            cmdParams = strCmd.Substring(firstCmd.Length).Trim();
                        }
                    
                        // Filled by the select and new branches when they split cmdParams into a
                        // type word and the rest.
                        string id = "";
                        switch (firstCmd)
                        {
                            // A blank line does nothing and the prompt is shown again.
                            case "": 
                                break;
                            
                            case "open":
                            {
                                // Open errors are handled here rather than by the loop's handler,
                                // so their stack trace is printed whatever DebugMode is.
                                try
                                {
                                    OpenBlog(cmdParams);
                                }
                                catch(Exception openException)
                                {
                                    ConsoleOut.WriteLine( openException.Message );
                                    ConsoleOut.WriteLine( openException.StackTrace );
                                }
                                break;
                            }
                            case "test1":
                            {
                                CurrentBlog.Drops["asdf"].Id = "asdf2";
                                break;
                            }
                            case "test2":
                            {
                                CurrentBlog.Drops["asdf2"].Id = "asdf3";
                                break;
                            }
                            case "test3":
                            {
                                for ( int i = 0; i < 1000; i++ )
                                {
                                    CurrentArticle = CurrentBlog.CreateArticle(id);
                                    ConsoleOut.WriteLine( i + "\tID: " + CurrentArticle.Id );
                                }
                                break;
                            }
                            case "save":
                            {
                                // The rest of the line is the file name. An empty rest saves to
                                // the blog's own source, or asks for a name.
                                SaveBlog(cmdParams);
                                break;
                            }
                            case "eval":
                            {
                                // Only the text after "eval" is evaluated, with the four current
                                // objects, and the result is printed.
                                ConsoleOut.WriteLine( Util.Eval(cmdParams, true, CurrentBlog, CurrentDrop, CurrentArticle, CurrentTemplate) );
                                break;
                            }
                            case "debugmode":
                            {
                                // "debugmode" alone only reports the state. Any argument is
                                // converted by MiscUtil.CBln.
                                if ( cmdParams.Trim() != "" )
                                {
                                    DebugMode = MiscUtil.CBln(cmdParams);
                                }
                                ConsoleOut.WriteLine("Debug mode: " + DebugMode.ToString());
                                break;
                            }
                            case "list":
                            {
                                // The argument is lower-cased and trimmed, so "list Articles "
                                // works. Any other word shows the list help.
                                switch ( cmdParams.ToLower().Trim() )
                                {
                                    case "articles":
                                    {
                                        if ( CurrentBlog == null )
                                        {
                                            ConsoleOut.WriteLine("No blog selected.");
                                            break;
                                        }
                                        ConsoleOut.WriteLine ( CurrentBlog.Articles.Count + " article(s) in current blog:" );
                                        // Articles are walked by position here, while select looks
                                        // them up by id string.
                                        for ( int i = 0; i < CurrentBlog.Articles.Count; i++ )
                                        {
                                            Article article = CurrentBlog.Articles[i];
                                            ConsoleOut.WriteLine(article.Id + "\t" + article.Title);
                                        }
                                        break;
                                    }
                                    case "drops":
                                    {
                                        if ( CurrentBlog == null )
                                        {
                                            ConsoleOut.WriteLine("No blog selected.");
                                            break;
                                        }
                                        ConsoleOut.WriteLine ( CurrentBlog.Drops.Count + " drop(s) in current blog:" );
                                        for ( int i = 0; i < CurrentBlog.Drops.Count; i++ )
                                        {
                                            Drop drop = CurrentBlog.Drops[i];
                                            ConsoleOut.WriteLine(drop.Id + "\t" + drop.Name);
                                        }
                                        break;
                                    }
                                    default:
                                    {
                                        ShowHelp("list");
                                        break;
                                    }
                                }
                                break;
                            }
                            case "select":
                            {
                                // "select" alone shows its help.
                                if ( cmdParams == "" )
                                {
                                    ShowHelp("select");
                                    break;
                                }
                                // "select drop d7" gives cmdParams "drop" and id "d7". With only
                                // "select article", id stays "" and the lookup below uses the
                                // empty id.
                                if (cmdParams.IndexOf(" ") > -1)
                                {
                                    id = cmdParams.Substring(cmdParams.IndexOf(" ") + 1);
                                    cmdParams = cmdParams.Substring(0, cmdParams.IndexOf(" "));
                                }

                                switch ( cmdParams.ToLower() )
                                {
                                    case "article":
                                    {	
                                        // The null check depends on the indexer giving null for an
                                        // unknown id. With no blog loaded, the access to
                                        // CurrentBlog throws and the loop's handler prints the
                                        // error.
                                        if ( CurrentBlog.Articles[id] == null )
                                        {
                                            ConsoleOut.WriteLine("Error: ArticleID not found.");
                                            break;
                                        }
                                        CurrentArticle = CurrentBlog.Articles[id];
                                        ConsoleOut.WriteLine("Article " + id + " selected.");
                                        break;
                                    }
                                    case "drop":
                                    {
                                        if ( CurrentBlog.Drops[id] == null )
                                        {
                                            ConsoleOut.WriteLine("Error: DropID not found.");
                                            break;
                                        }
                                        CurrentDrop = CurrentBlog.Drops[id];
                                        ConsoleOut.WriteLine("Drop " + id + " selected.");
                                        break;
                                    }
                                    default:
                                    {
                                        ShowHelp("select");
                                        break;
                                    }
                                }
                                break;
                            }
                            case "new":
                            {
                                // "new drop x y" leaves cmdParams "drop" and id "x y". The type
                                // word below is matched case-sensitively, since cmdParams is not
                                // lower-cased here.
                                if (cmdParams.IndexOf(" ") > -1)
                                {
                                    id = cmdParams.Substring(cmdParams.IndexOf(" ") + 1);
                                    cmdParams = cmdParams.Substring(0, cmdParams.IndexOf(" "));
                                }

                                switch(cmdParams)
                                {
                                    case "blog":
                                    {
                                        ConsoleOut.WriteLine("Creating blog ...");
                                        // The new blog replaces the current one, while
                                        // CurrentArticle and CurrentDrop are left as they were.
                                        CurrentBlog = new Blog();
                                        // Without an id the Id is whatever the Blog constructor
                                        // set, and it is printed so the user sees it.
                                        if ( id.Trim() != "" )
                                        {
                                            CurrentBlog.Id = id.Trim();
                                        }
                                        ConsoleOut.WriteLine("New blog created.");
                                        ConsoleOut.WriteLine ( "ID: " + CurrentBlog.Id );
                                        break;
                                    }
                                    case "article":
                                    {
                                        if ( CurrentBlog == null )
                                        {
                                            ConsoleOut.WriteLine ( "Error: No blog loaded. Try creating one with 'new blog'" );
                                            break;
                                        }
                                        // The id may be empty. The printed Id is the one
                                        // CreateArticle assigned, not necessarily the one typed.
                                        CurrentArticle = CurrentBlog.CreateArticle(id);
                                        ConsoleOut.WriteLine("New article created.");
                                        ConsoleOut.WriteLine ( "ID: " + CurrentArticle.Id );
                                        break;
                                    }
                                    case "drop":
                                    {
                                        string drType = "";
                                        if ( CurrentBlog == null )
                                        {
                                            ConsoleOut.WriteLine ( "Error: No blog loaded. Try creating one with 'new blog'" );
                                            break;
                                        }
                                        // With nothing after "new drop", the supported types are
                                        // listed and one line is read into id. It becomes the
                                        // first CreateDrop argument, and the second stays empty.
                                        if ( id.Trim() == "" )
                                        {
                                            ConsoleOut.WriteLine("Supported drop types:");
                                            for ( int i = 0; i < Drop.SupportedDropTypeDescriptors.Length; i++ )
                                            {
                                                ConsoleOut.WriteLine("\t" + Drop.SupportedDropTypeDescriptors[i].UsageName);
                                            }
                                            ConsoleOut.Write("Enter the drop type ([string]/Cancel): ");
                                            id = ConsoleIn.ReadLine();
                                            // Only "cancel" in any case aborts. The end of input
                                            // (null) does not abort and is passed on to
                                            // CreateDrop.
                                            if ( id != null && id.ToLower().Trim() == "cancel" )
                                            {
                                                break;
                                            }
                                        }
                                        else if ( id.IndexOf (" ") > -1 )
                                        {
                                            drType = id.Substring(id.IndexOf(" ") + 1);
                                            id = id.Substring(0, id.IndexOf(" "));
                                        }
                                        // CreateDrop can return null, and the branch below reports
                                        // that instead of configuring.
                                        CurrentDrop = CurrentBlog.CreateDrop (id, drType);
                                        if ( CurrentDrop != null )
                                        {
                                            // An empty setting makes DropConfig walk through every
                                            // exposed setting of the new drop interactively.
                                            DropConfig(CurrentDrop, "");
                                            ConsoleOut.WriteLine("New drop created.");
                                            ConsoleOut.WriteLine ( "ID: " + CurrentDrop.Id );
                                        }
                                        else
                                        {
                                            ConsoleOut.WriteLine("Error: No drop created. Current drop is null.");
                                            // The hint shows when CreateDrop got a first argument
                                            // but no second one, which is also the case for a type
                                            // typed at the prompt.
                                            if ( id != "" && drType == "" )
                                            {
                                                ConsoleOut.WriteLine("If you specified an id you must specify a type first.");
                                                ConsoleOut.WriteLine();
                                                ConsoleOut.WriteLine("\tnew drop [type] " + id);
                                                ConsoleOut.WriteLine();
                                                ConsoleOut.WriteLine("Or try just 'new drop'.");
                                            }
                                        }
                                        break;
                                    }
                                    default:
                                    {
                                        ShowHelp("new");
                                        break;
                                    }
                                }
                                break;
                            }
                            case "current":
                            {
                                // Matched as typed, so only lower-case "blog", "article" and
                                // "drop" are recognised.
                                switch ( cmdParams )
                                {
                                    case "blog":
                                    {
                                        if ( CurrentBlog == null )
                                        {
                                            ConsoleOut.WriteLine("No blog selected.");
                                            break;
                                        }
                                        ConsoleOut.WriteLine("--------------------");
                                        ConsoleOut.WriteLine("    CURRENT BLOG");
                                        ConsoleOut.WriteLine("--------------------");
                                        ConsoleOut.WriteLine("Id: " + CurrentBlog.Id);
                                        ConsoleOut.WriteLine("Name: " + CurrentBlog.Name);
                                        ConsoleOut.WriteLine("Description:\r\n\t" + CurrentBlog.Description);
                                        ConsoleOut.WriteLine("Article count: " + CurrentBlog.Articles.Count);
                                        break;
                                    }
                                    case "article":
                                    {
                                        if ( CurrentArticle == null )
                                        {
                                            ConsoleOut.WriteLine("No article selected.");
                                            break;
                                        }
                                        ConsoleOut.WriteLine("--------------------");
                                        ConsoleOut.WriteLine("   CURRENT ARTICLE");
                                        ConsoleOut.WriteLine("--------------------");
                                        ConsoleOut.WriteLine("Id: " + CurrentArticle.Id);
                                        ConsoleOut.WriteLine("Title: " + CurrentArticle.Title);
                                        ConsoleOut.WriteLine("Description:\r\n\t" + CurrentArticle.Description);
                                        ConsoleOut.WriteLine("Article body:\r\n\t" + CurrentArticle.Body);

                                        break;
                                    }
                                    case "drop":
                                    {
                                        if ( CurrentDrop == null )
                                        {
                                            ConsoleOut.WriteLine("No drop selected.");
                                            break;
                                        }
                                        ConsoleOut.WriteLine("--------------------");
                                        ConsoleOut.WriteLine("   CURRENT DROP");
                                        ConsoleOut.WriteLine("--------------------");
                                        // Settings are printed by position as key and value. A
                                        // password shows in the encoded form DropConfig stored.
                                        for ( int i = 0; i < CurrentDrop.Settings.Count; i++ )
                                        {
                                            ConsoleOut.WriteLine ( CurrentDrop.Settings.GetKey(i) + ": " + CurrentDrop.Settings[i] );
                                        }
                                        break;
                                    }
                                    default:
                                    {
                                        ShowHelp("current");
                                        break;
                                    }
                                }
                                break;
                            }
                            case "help": 
                            {
                                // "help" alone lists all commands. "help x" looks up x exactly as
                                // typed.
                                if ( cmdParams == "" )
                                {
                                    ShowHelp();
                                    break;
                                }
                                ShowHelp(cmdParams);
                                break;
                            }
                            case "randomstring":
                            {
                                if ( cmdParams == "" )
                                {
                                    ShowHelp();
                                    break;
                                }
                                // A non-numeric or out-of-range length makes int.Parse throw, and
                                // the loop's handler reports it. An empty argument shows the
                                // general help.
                                ShowRandomString( int.Parse(cmdParams) );
                                break;
                            }
                            case "blog":
                            {
                                // The rest of the line is passed untouched, and each sub-handler
                                // trims and splits it itself.
                                RunBlogCommand(cmdParams);
                                break;
                            }
                            case "article":
                            {
                                RunArticleCommand(cmdParams);
                                break;
                            }
                            case "drop":
                            {
                                RunDropCommand(cmdParams);
                                break;
                            }
                            case "exit": 
                            {
                                quit = true;
                                break;
                            }
                            default:
                            {
                                try
                                {
                                    // The whole line, not just the first word, goes to Util.Eval.
                                    // Any exception is replaced by the general help, so the eval
                                    // error message itself is not shown.
                                    ConsoleOut.WriteLine ( Util.Eval(strCmd, true, CurrentBlog, CurrentDrop, CurrentArticle, CurrentTemplate) );
                                }
                                catch
                                {
                                    ShowHelp();
                                }
                                break;
                            }
                        }
                    }
                }
                catch(Exception runException)
                {
                    // Catches anything thrown while handling one line, so one bad command never
                    // ends the shell. The stack trace appears only in debug mode.
                    ConsoleOut.WriteLine("Error: " + runException.Message);
                    if ( DebugMode )
                    {
                        ConsoleOut.WriteLine(runException.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// Default prompt text, replaceable through Prompt between reads.
        /// </summary>
        string prompt = "> ";
        public string Prompt
        {
            get
            {
                return prompt;
            }
            set
            {
                prompt = value;
            }
        }

        /// <summary>
        /// Loads the file through the Blog constructor and prints a summary. If the constructor
        /// throws, the assignment never happens, so CurrentBlog keeps the previous blog and the
        /// exception goes to the caller. The selected article and drop are not reset.
        /// </summary>
        public void OpenBlog ( string blogFile )
        {
            ConsoleOut.WriteLine("");
            ConsoleOut.WriteLine("Opening blog: " + blogFile + " ...");
            ConsoleOut.WriteLine("");

            CurrentBlog = new Blog( blogFile );
            ConsoleOut.WriteLine("Blog loaded.");
            ConsoleOut.WriteLine("Id: " + CurrentBlog.Id);
            ConsoleOut.WriteLine("Name: " + CurrentBlog.Name );
            ConsoleOut.WriteLine ( CurrentBlog.Articles.Count + " articles found.");
        }

        /// <summary>
        /// An empty name saves through Save to the blog's own source and asks for a name only when
        /// Save reports that none is set. A given name goes straight to SaveAs with no overwrite
        /// question, unlike "blog save". With no blog loaded, the NullReferenceException does not
        /// match the message test and is rethrown.
        /// </summary>
        public void SaveBlog ( string blogFile )
        {
            if ( blogFile == "" )
            {
                try
                {
                    CurrentBlog.Save();
                }
                catch ( Exception saveBlogError )
                {
                    // The failure is recognised by the start of the message. Any other save error
                    // is passed on to the caller.
                    if ( !saveBlogError.Message.StartsWith("No destination specified.") )
                    {
                        throw;
                    }
                    else
                    {
                        // Typing "cancel" in any case returns without saving anything.
                        ConsoleOut.WriteLine("Enter the filename to save as ([string]/Cancel): ");
                        string fileName = ConsoleIn.ReadLine();
                        if ( fileName.ToLower().Trim() == "cancel" )
                        {
                            return;
                        }
                        // The typed name is passed to SaveAs as entered, with no trimming.
                        CurrentBlog.SaveAs(fileName, true);
                    }
                }
            }
            else
            {
                CurrentBlog.SaveAs(blogFile, true);
            }
        }

        /// <summary>
        /// Prints the usage line, a blank line, and the description, with only its first line
        /// indented by two spaces. An unknown key gives null from the Hashtable, so reading ds.Name
        /// throws, and the catch prints the not-found message instead.
        /// </summary>
        void ShowHelp ( string cmd )
        {
            try
            {
                DescribedString ds = (DescribedString)Commands[cmd];
                ConsoleOut.WriteLine
                (
                    "\r\n" + 
                    ds.Name + 
                    "\r\n\r\n  " + 
                    ds.Value + 
                    "\r\n"
                );
            }
            catch 
            {
                ConsoleOut.WriteLine("'" + cmd + "' help information not found.");
            }
        }

        /// <summary>
        /// Walks the Hashtable with one MoveNext per entry, Count times. Hashtable order depends on
        /// hashing, so the list does not follow the order the commands were registered in.
        /// </summary>
        void ShowHelp ()
        {
            ConsoleOut.WriteLine();
            ConsoleOut.WriteLine("For more information on a particular command, type 'help [command]'.");
            ConsoleOut.WriteLine("The following commands are supported:");
            ConsoleOut.WriteLine();
            System.Collections.IDictionaryEnumerator de = Commands.GetEnumerator();
            for ( int i = 0; i < Commands.Count; i++ )
            {
                de.MoveNext();
                ConsoleOut.WriteLine((string)de.Key, ((DescribedString)Commands[(string)de.Key]).Name);
            }
            ConsoleOut.WriteLine();
        }

        /// <summary>
        /// The length comes from the "randomstring" argument, and the string MiscUtil.RandomString
        /// produces is printed.
        /// </summary>
        void ShowRandomString(int len)
        {
            ConsoleOut.WriteLine(MiscUtil.RandomString(len, false));
        }

        /// <summary>
        /// Checks come in a fixed order: empty input shows the blog help even with no blog loaded,
        /// then a missing blog is reported, then the text splits at its first space. "publish all"
        /// gives cmd "publish" and p "all". The subcommand is lower-cased, and p keeps its case.
        /// </summary>
        void RunBlogCommand(string cmd)
        {
            cmd = cmd.Trim();
            if ( cmd == "" )
            {
                ShowHelp("blog");
                return;
            }
            if ( CurrentBlog == null )
            {
                ConsoleOut.WriteLine("No blog selected. Try creating one with 'new blog'.");
                return;
            }
            string p = "";
            if (cmd.IndexOf(" ") > -1)
            {
                p = cmd.Substring(cmd.IndexOf(" ") + 1);
                cmd = cmd.Substring(0, cmd.IndexOf(" "));
            }
            switch (cmd.ToLower())
            {
                case "id":
                    {
                        // A missing value first shows the current Id and asks for one. An empty
                        // reply leaves the Id unchanged.
                        if (p == "")
                        {
                            ConsoleOut.WriteLine(CurrentBlog.Id);
                            ConsoleOut.Write("Enter the new blog ID: ");
                            p = ConsoleIn.ReadLine();
                        }
                        if (p != "")
                        {
                            CurrentBlog.Id = p;
                            ConsoleOut.WriteLine("New blog ID: " + CurrentBlog.Id);
                        }
                        break;
                    }
                case "name":
                    {
                        // Same pattern as id: the current name is shown, and an empty reply keeps
                        // it.
                        if (p == "")
                        {
                            ConsoleOut.WriteLine(CurrentBlog.Name);
                            ConsoleOut.Write("Enter the new blog name: ");
                            p = ConsoleIn.ReadLine();
                        }
                        if (p != "")
                        {
                            CurrentBlog.Name = p;
                            ConsoleOut.WriteLine("New blog name: " + CurrentBlog.Name);
                        }
                        break;
                    }
                // Unlike id and name, an empty reply is assigned as is, so the description can be
                // cleared.
                case "description":
                    {
                        if (p == "")
                        {
                            ConsoleOut.Write("Enter the new blog description: ");
                            p = ConsoleIn.ReadLine();
                        }
                        CurrentBlog.Description = p;
                        ConsoleOut.WriteLine("New blog description: " + CurrentBlog.Description);
                        break;
                    }
                case "save":
                    {
                        // The confirmation only appears when the target file exists. Only an
                        // answer whose first character is "y" or "Y" goes on to save; any other
                        // answer leaves without saving.
                        if (p != "")
                        {
                            if (File.Exists(p))
                            {
                                ConsoleOut.Write("File " + p + " exists. Overwrite? (y/n) ");
                                if (ConsoleIn.ReadLine().Substring(0, 1).ToLower() != "y")
                                {
                                    break;
                                }
                            }
                            CurrentBlog.SaveAs(p, true);
                        }
                        else
                        {
                            // With no file name, the blog saves to its current source. A failure
                            // here is not turned into a prompt as in SaveBlog, and goes to the
                            // loop's handler.
                            CurrentBlog.Save();
                        }
                        ConsoleOut.WriteLine("Blog saved to " + CurrentBlog.SourceFile);
                        break;
                    }
                case "publish":
                    {
                        // With no mode given, the blog is published in NewModified mode.
                        if (p.Trim() == "")
                        {
                            ConsoleOut.WriteLine("Publishing blog...");
                            CurrentBlog.Publish(Drop.PublishMode.NewModified);
                            ConsoleOut.WriteLine("Blog published.");
                            break;
                        }
                        Drop.PublishMode publishMode;
                        try
                        {
                            // Enum.Parse with ignoreCase set accepts "all", "All" or "ALL" alike.
                            // A name that matches no member throws and is reported as not
                            // recognised, without publishing.
                            publishMode = (Drop.PublishMode)Enum.Parse(typeof(Drop.PublishMode), p.Trim(), true);
                        }
                        catch
                        {
                            ConsoleOut.WriteLine("Publish mode not recognized: " + p.Trim());
                            break;
                        }
                        ConsoleOut.WriteLine("Publishing blog using publish mode: " + p.Trim() + " ...");
                        CurrentBlog.Publish(publishMode);
                        ConsoleOut.WriteLine("Blog published.");
                        break;
                    }
                case "xml":
                    {
                        // Prints the blog's whole XML root, as it is in memory, not as it is on
                        // disk.
                        ConsoleOut.WriteLine ( CurrentBlog.RootNode.OuterXml );
                        break;
                    }
                case "eval":
                    {
                        // Evaluated by the blog itself with only the text after "eval", unlike the
                        // top-level eval, which passes all four current objects.
                        ConsoleOut.WriteLine ( CurrentBlog.Eval(p) );
                        break;
                    }
                default:
                    {
                        ShowHelp("blog");
                        break;
                    }
            }
        }

        /// <summary>
        /// Same layout as RunBlogCommand, but it needs a selected article and acts on
        /// CurrentArticle.
        /// </summary>
        void RunArticleCommand(string cmd)
        {
            cmd = cmd.Trim();
            if ( cmd == "" )
            {
                ShowHelp("article");
                return;
            }
            if ( CurrentArticle == null )
            {
                ConsoleOut.WriteLine("No article selected. Try creating one with 'new article'.");
                return;
            }
            string p = "";
            if (cmd.IndexOf(" ") > -1)
            {
                p = cmd.Substring(cmd.IndexOf(" ") + 1);
                cmd = cmd.Substring(0, cmd.IndexOf(" "));
            }
            switch (cmd.ToLower())
            {
                case "xml":
                    {
                        ConsoleOut.WriteLine( CurrentArticle.ArticleNode.OuterXml );
                        break;
                    }
                case "title":
                    {
                        // An empty title shows the current one and asks. An empty reply keeps it.
                        if (p == "")
                        {
                            ConsoleOut.WriteLine(CurrentArticle.Title);
                            ConsoleOut.Write("Enter the new article title: ");
                            p = ConsoleIn.ReadLine();
                        }
                        if (p != "")
                        {
                            CurrentArticle.Title = p;
                            ConsoleOut.WriteLine("New article title: " + CurrentArticle.Title);
                        }
                        break;
                    }
                // Two input modes: with no text after "body" (or only "/htmlencode") lines are
                // read interactively, and otherwise the inline text is the body. "article body
                // Hello /htmlencode" gives the body "Hello" with encoding on.
                case "body":
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        if (p == "" || p.Replace("/htmlencode", "").Trim() == "")
                        {
                            ConsoleOut.WriteLine(CurrentArticle.Body);
                            ConsoleOut.WriteLine("Enter the new article body, followed by a blank line with a '.':");
                            string bodyLine = "";
                            // Lines are collected until one is exactly "." or input ends.
                            while (bodyLine != null && bodyLine != ".")
                            {
                                bodyLine = ConsoleIn.ReadLine();
                                if (bodyLine != null && bodyLine != ".")
                                {
                                    sb.Append(bodyLine + "\r\n");
                                }
                            }
                        }
                        else
                        {
                            // Removes the flag with its neighbouring space, whether it comes after
                            // the text or before it. A bare "/htmlencode" cannot reach this
                            // branch.
                            sb.Append(p.Replace(" /htmlencode", "").Replace("/htmlencode ", ""));
                        }
                        string body = sb.ToString();
                        // Interactive input ends every line with CRLF, so the last one is dropped.
                        // The lines "a", "b", "." build "a\r\nb\r\n", which becomes "a\r\nb".
                        if (body.Length >= 2 && body.Substring(body.Length - 2) == "\r\n")
                        {
                            body = body.Substring(0, body.Length - 2);
                        }
                        // The flag is found anywhere in p, in either input mode.
                        if (p.IndexOf("/htmlencode") > -1)
                        {
                            // After encoding, CRs are stripped and each LF becomes "<br>\r\n".
                            // Runs of blank lines would produce adjacent breaks, so a "&nbsp;" is
                            // placed between them. The replace runs twice because one pass skips
                            // alternate breaks in a run of three or more. For example, "a\n\n\nb"
                            // needs both passes.
                            body = Util.HtmlEncode(body).Replace("\r", "").Replace("\n", "<br>\r\n").Replace("<br>\r\n<br>", "<br>\r\n&nbsp;<br>").Replace("<br>\r\n<br>", "<br>\r\n&nbsp;<br>");
                        }
                        // An empty result keeps the old body, so typing "." at once leaves the
                        // article as it was.
                        if (body != "")
                        {
                            CurrentArticle.Body = body;
                            ConsoleOut.WriteLine("New article body:\r\n" + CurrentArticle.Body);
                        }
                        break;
                    }
                case "id":
                    {
                        // The article Id is edited the same way as the title: ask when empty, keep
                        // it on an empty reply.
                        if (p == "")
                        {
                            ConsoleOut.WriteLine(CurrentArticle.Id);
                            ConsoleOut.Write("Enter the new article ID: ");
                            p = ConsoleIn.ReadLine();
                        }
                        if (p != "")
                        {
                            CurrentArticle.Id = p;
                            ConsoleOut.WriteLine("New article ID: " + CurrentArticle.Id);
                        }
                        break;
                    }
                case "eval":
                    {
                        // Evaluated by the article itself with only the text after "eval".
                        ConsoleOut.WriteLine(CurrentArticle.Eval(p));
                        break;
                    }
                case "post":
                    {
                        // "post" alone posts and publishes. Otherwise MiscUtil.CBln turns the
                        // argument into the publish flag.
                        if (p.Trim() == "")
                        {
                            ConsoleOut.WriteLine("Publishing article...");
                            CurrentArticle.Post(true/*publish*/);
                            ConsoleOut.WriteLine("Article published.");
                        }
                        else
                        {
                            bool publish = MiscUtil.CBln(p.Trim());
                            ConsoleOut.Write("Posting ");
                            if (publish)
                            {
                                ConsoleOut.Write("and publishing ");
                            }
                            ConsoleOut.WriteLine("article...");
                            CurrentArticle.Post(publish);
                            ConsoleOut.WriteLine("Article published.");
                        }
                        // Printed after posting in both branches.
                        ConsoleOut.WriteLine("Article URL: " + CurrentArticle.Url);
                        break;
                    }
                default:
                    {
                        ShowHelp("article");
                        break;
                    }
            }
        }

        /// <summary>
        /// Same layout as the other sub-handlers, but it needs a selected drop. The remainder after
        /// "config" is passed to DropConfig unchanged.
        /// </summary>
        void RunDropCommand(string cmd)
        {
            cmd = cmd.Trim();
            if ( cmd == "" )
            {
                ShowHelp("drop");
                return;
            }
            if ( CurrentDrop == null )
            {
                ConsoleOut.WriteLine("No drop selected. Try creating one with 'new drop'.");
                return;
            }
            string p = "";
            if (cmd.IndexOf(" ") > -1)
            {
                p = cmd.Substring(cmd.IndexOf(" ") + 1);
                cmd = cmd.Substring(0, cmd.IndexOf(" "));
            }
            switch (cmd.ToLower())
            {
                case "xml":
                    {
                        // Prints the drop's own XML node.
                        ConsoleOut.WriteLine( CurrentDrop.InternalDropNode.OuterXml );
                        break;
                    }
                case "config":
                    {
                        // "config host example" sets one setting, and "config" alone walks through
                        // all exposed settings.
                        DropConfig ( CurrentDrop, p );
                        break;
                    }
                case "eval":
                    {
                        // Evaluated by the drop itself with only the text after "eval".
                        ConsoleOut.WriteLine ( CurrentDrop.Eval(p) );
                        break;
                    }
                default:
                    {
                        ShowHelp("drop");
                        break;
                    }
            }
        }

        /// <summary>
        /// Has two modes, chosen by whether a setting name is given. Both first print the drop's Id
        /// and Type.
        /// </summary>
        void DropConfig ( Drop drop, string setting )
        {
            if ( drop == null ) throw new NullReferenceException ("Cannot apply settings to a null drop.");
            ConsoleOut.WriteLine();
            ConsoleOut.WriteLine("--------------------------------------------------");
            ConsoleOut.WriteLine("               DROP CONFIGURATION");
            ConsoleOut.WriteLine("--------------------------------------------------");
            ConsoleOut.WriteLine("Drop Id: " + drop.Id );
            ConsoleOut.WriteLine("Drop Type: " + drop.Type );
            string p = "";
            // "server x y" gives setting "server" and value "x y". "server" alone gives an empty
            // value, which is still stored.
            if (setting.IndexOf(" ") > -1)
            {
                p = setting.Substring(setting.IndexOf(" ") + 1);
                setting = setting.Substring(0, setting.IndexOf(" "));
            }
            if ( setting.Trim().Length > 0 )
            {
                // The raw name typed is used as the key. No check is made that the drop exposes
                // it. A password is stored encoded, as the drop reads it.
                drop.Settings[setting] = setting == "password" ? DropPassword.PasswordEncode(p, drop) : p;
                return;
            }
            // Asks for each exposed setting in order, showing its Name and a hint for its Type.
            // Answering "cancel" stops at once, and the values already entered stay stored.
            for ( int i = 0; i < drop.UIExposedSettings.Count; i++ )
            {
                ConsoleOut.Write( drop.UIExposedSettings[i].Name + " (" ); 
                switch (drop.UIExposedSettings[i].Type)
                {
                    // int and decimal share the "###" hint. Password and any other type get
                    // "[string]".
                    case "int":
                    case "decimal":
                        {
                            ConsoleOut.Write("###");
                            break;
                        }
                    case "bool":
                        {
                            ConsoleOut.Write("y/n");
                            break;
                        }
                    default:
                        {
                            ConsoleOut.Write("[string]");
                            break;
                        }
                }
                ConsoleOut.Write("/Cancel): ");
                string value = ConsoleIn.ReadLine();
                // Any case of "cancel", padded or not, stops the walk-through.
                if ( value.ToLower().Trim() == "cancel" )
                {
                    return;
                }
                if ( drop.UIExposedSettings[i].Type == "bool" )
                {
                    // Maps yes and no words before conversion: "yes" becomes "y" and then "true",
                    // "no" becomes "n" and then "false", and a bare "y" or "n" maps the same way.
                    // "true" and "false" typed directly pass through unchanged.
                    value = value.ToLower().Replace("yes", "y").Replace("y", "true").Replace("no", "n").Replace("n", "false");
                }
                // Values are stored under the exposed setting's Value, not its display Name.
                // Booleans are stored as lower-case "true" or "false", passwords encoded.
                drop.Settings[drop.UIExposedSettings[i].Value] = drop.UIExposedSettings[i].Type == "bool" ? MiscUtil.CBln(value).ToString().ToLower() : drop.UIExposedSettings[i].Type == "password" ? DropPassword.PasswordEncode(value, drop) : value;
            }
        }

    }
}
