// Stand-in for the microcontroller board with its BASIC interpreter, a device these machines
// lack. It opens a pseudo-terminal, keeps its slave side open, links the slave at the given path
// (default COM1 in the working folder, the port Form1 opens by default) and answers like the
// interpreter's command line: every byte but LF is echoed, a CR is answered with CR LF, what the
// line asks for, then the prompt "> ". A line that starts with a number is kept as a program line
// (the number alone deletes it), LIST sends the kept lines, NEW forgets them; other lines get only
// the prompt. Switched Off, it answers nothing. Run it as `mono Board.exe [path]` until it is
// stopped; the tests use the class in-process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace IS51BasicTerminal.Stubs
{
	public class Board : IDisposable
	{
		const int O_RDWR = 2, O_NOCTTY = 0x100;
		const short POLLIN = 1;

		readonly int master, slave;
		readonly string link;
		readonly Thread thread;
		volatile bool stopped;
		readonly StringBuilder line = new StringBuilder();
		readonly StringBuilder received = new StringBuilder();
		readonly SortedDictionary<int, string> program = new SortedDictionary<int, string>();

		static void Main(string[] args)
		{
			using (new Board(args.Length > 0 ? args[0] : "COM1"))
				Thread.Sleep(Timeout.Infinite);
		}

		public Board(string path)
		{
			master = posix_openpt(O_RDWR | O_NOCTTY);
			if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
				throw new IOException("no pseudo-terminal");
			string slaveName = Marshal.PtrToStringAnsi(ptsname(master));
			// Held open so that reads on the master side go on while the program closes and
			// reopens the port.
			slave = open(slaveName, O_RDWR | O_NOCTTY);
			byte[] termios = new byte[256];
			tcgetattr(slave, termios);
			cfmakeraw(termios);
			tcsetattr(slave, 0, termios);
			link = Path.GetFullPath(path);
			File.Delete(link);
			if (symlink(slaveName, link) != 0)
				throw new IOException("cannot link " + link);
			thread = new Thread(Serve) { IsBackground = true };
			thread.Start();
		}

		/// <summary>While set, the board is switched off: what comes in is lost and nothing is answered.</summary>
		public volatile bool Off;

		/// <summary>Every byte the board has received so far, one char each.</summary>
		public string Received {
			get { lock (received) return received.ToString(); }
		}

		/// <summary>Sends text to the program as the interpreter's output.</summary>
		public void Send(string text)
		{
			byte[] bytes = Encoding.GetEncoding(28591).GetBytes(text);
			write(master, bytes, (IntPtr)bytes.Length);
		}

		void Serve()
		{
			byte[] buf = new byte[512];
			PollFd pfd = new PollFd { fd = master, events = POLLIN };
			while (!stopped) {
				if (poll(ref pfd, 1, 100) <= 0)
					continue;
				int n = (int)read(master, buf, (IntPtr)buf.Length);
				if (n <= 0)
					break;
				if (Off)
					continue;
				StringBuilder answer = new StringBuilder();
				for (int i = 0; i < n; i++)
					Take((char)buf[i], answer);
				Send(answer.ToString());
			}
		}

		void Take(char c, StringBuilder answer)
		{
			lock (received)
				received.Append(c);
			if (c == '\n')
				return;
			if (c != '\r') {
				line.Append(c);
				answer.Append(c);
				return;
			}
			answer.Append("\r\n");
			string text = line.ToString().Trim();
			line.Clear();
			int digits = 0;
			while (digits < text.Length && char.IsDigit(text[digits]))
				digits++;
			if (digits > 0) {
				int number = int.Parse(text.Substring(0, digits));
				if (text.Substring(digits).Trim() == "")
					program.Remove(number);
				else
					program[number] = text;
			}
			else if (text.ToUpperInvariant() == "LIST") {
				foreach (string programLine in program.Values)
					answer.Append(programLine).Append("\r\n");
			}
			else if (text.ToUpperInvariant() == "NEW") {
				program.Clear();
			}
			answer.Append("> ");
		}

		public void Dispose()
		{
			stopped = true;
			thread.Join();
			close(slave);
			close(master);
			File.Delete(link);
		}

		[StructLayout(LayoutKind.Sequential)]
		struct PollFd { public int fd; public short events, revents; }

		[DllImport("libc")] static extern int posix_openpt(int flags);
		[DllImport("libc")] static extern int grantpt(int fd);
		[DllImport("libc")] static extern int unlockpt(int fd);
		[DllImport("libc")] static extern IntPtr ptsname(int fd);
		[DllImport("libc")] static extern int open(string path, int flags);
		[DllImport("libc")] static extern int close(int fd);
		[DllImport("libc")] static extern int symlink(string target, string linkPath);
		[DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
		[DllImport("libc")] static extern void cfmakeraw(byte[] termios);
		[DllImport("libc")] static extern int tcsetattr(int fd, int when, byte[] termios);
		[DllImport("libc")] static extern int poll(ref PollFd fds, uint count, int timeout);
		[DllImport("libc")] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
		[DllImport("libc")] static extern IntPtr write(int fd, byte[] buf, IntPtr count);
	}
}
