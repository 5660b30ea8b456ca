// Stand-in for the FlickrNet client library and the Flickr service behind it, which can't be had
// here. It holds only the members that Foldr Monitr calls and answers them from a local store: the
// folder named by FLICKRNET_STORE (else FlickrNet under the local application data), with one
// account in account.txt and the sign-ins, photos and albums in tab-separated text files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace FlickrNet
{
    /// <summary>
    /// Only Write is defined in this stub; FlickrNet's AuthLevel also has None, Read and Delete.
    /// </summary>
    public enum AuthLevel
    {
        Write
    }

    public class FlickrException : Exception
    {
        public FlickrException(string message) : base(message)
        {
        }
    }

    public class User
    {
        public string UserId { get; set; }
        public string Username { get; set; }
    }

    public class Auth
    {
        public string Token { get; set; }
        public User User { get; set; }
    }

    public class Person
    {
        public int IsPro { get; set; }
        public int IconServer { get; set; }
        public string BuddyIconUrl { get; set; }
    }

    public class UserStatus
    {
        public double PercentageUsed { get; set; }
    }

    public class Photoset
    {
        public string PhotosetId { get; set; }
        public string Title { get; set; }
    }

    public class Photosets
    {
        public Photoset[] PhotosetCollection { get; set; }
    }

    public class Flickr
    {
        // One lock for every Flickr object of the process, since uploads run on several workers.
        static readonly object storeLock = new object();
        readonly string store;

        public string AuthToken { get; set; }

        public Flickr(string apiKey, string sharedSecret) : this(apiKey, sharedSecret, null)
        {
        }

        /// <summary>
        /// The stub ignores both keys, whereas FlickrNet keeps them to sign each call; unlike
        /// FlickrNet, it also creates its store folder and a photos subfolder here.
        /// </summary>
        public Flickr(string apiKey, string sharedSecret, string authToken)
        {
            AuthToken = authToken;
            store = Environment.GetEnvironmentVariable("FLICKRNET_STORE");
            if (string.IsNullOrEmpty(store))
            {
                store = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FlickrNet");
            }
            Directory.CreateDirectory(Path.Combine(store, "photos"));
        }

        public string AuthGetFrob()
        {
            lock (storeLock)
            {
                string frob = Guid.NewGuid().ToString("N");
                Append("frobs.txt", frob);
                return frob;
            }
        }

        /// <summary>
        /// FlickrNet returns a flickr.com authorisation address for the frob; this stub instead
        /// writes a local HTML page and returns that page's file URI.
        /// </summary>
        public string AuthCalcUrl(string frob, AuthLevel level)
        {
            lock (storeLock)
            {
                // Every frob the store issued counts as granted to its account; the page says so.
                string page = Path.Combine(store, "auth-" + frob + ".html");
                File.WriteAllText(page, "<p>" + level + " access for frob " + frob + " is granted to " + Account()["username"] + ". Go back to finish the authentication.</p>");
                return new Uri(page).AbsoluteUri;
            }
        }

        /// <summary>
        /// In FlickrNet the service accepts a frob only after the user has approved it; in this
        /// stub any frob that AuthGetFrob issued and that has not yet been exchanged gives a new
        /// token.
        /// </summary>
        public Auth AuthGetToken(string frob)
        {
            lock (storeLock)
            {
                List<string[]> frobs = Read("frobs.txt");
                if (frobs.RemoveAll(row => row[0] == frob) == 0)
                {
                    throw new FlickrException("Invalid frob: " + frob);
                }
                Write("frobs.txt", frobs);
                string token = Guid.NewGuid().ToString("N");
                Append("tokens.txt", token);
                return NewAuth(token);
            }
        }

        public Auth AuthCheckToken(string token)
        {
            lock (storeLock)
            {
                CheckToken(token);
                return NewAuth(token);
            }
        }

        public Person PeopleGetInfo(string userId)
        {
            lock (storeLock)
            {
                Dictionary<string, string> account = Account();
                if (userId != account["userid"])
                {
                    throw new FlickrException("User not found: " + userId);
                }
                Person person = new Person();
                person.IsPro = account["pro"] == "1" ? 1 : 0;
                if (account["buddyicon"].Length > 0)
                {
                    person.IconServer = 1;
                    person.BuddyIconUrl = new Uri(Path.Combine(store, account["buddyicon"])).AbsoluteUri;
                }
                return person;
            }
        }

        public UserStatus PeopleGetUploadStatus()
        {
            lock (storeLock)
            {
                CheckToken(AuthToken);
                long used = 0;
                string month = ThisMonth();
                foreach (string[] photo in Read("photos.txt"))
                {
                    if (photo[7] == month)
                    {
                        used += new FileInfo(PhotoFile(photo[0])).Length;
                    }
                }
                UserStatus status = new UserStatus();
                status.PercentageUsed = (double)used / long.Parse(Account()["uploadlimit"]);
                return status;
            }
        }

        /// <summary>
        /// FlickrNet sends the file over HTTP; this stub copies it into the store's photos folder
        /// as a .jpg, whatever its type, and numbers the ids 1, 2, 3 in upload order.
        /// </summary>
        public string UploadPicture(string fileName, string title, string description, string tags, bool isPublic, bool isFamily, bool isFriend)
        {
            lock (storeLock)
            {
                CheckToken(AuthToken);
                // Photos are never removed, so the next number is a new id.
                string id = (Read("photos.txt").Count + 1).ToString();
                File.Copy(fileName, PhotoFile(id), true);
                Append("photos.txt", id, title, description, tags, isPublic.ToString(), isFriend.ToString(), isFamily.ToString(), ThisMonth());
                return id;
            }
        }

        public Photosets PhotosetsGetList()
        {
            lock (storeLock)
            {
                CheckToken(AuthToken);
                Photosets sets = new Photosets();
                sets.PhotosetCollection = Read("sets.txt").Select(NewPhotoset).ToArray();
                return sets;
            }
        }

        public Photoset PhotosetsCreate(string title, string primaryPhotoId)
        {
            lock (storeLock)
            {
                CheckToken(AuthToken);
                CheckPhoto(primaryPhotoId);
                List<string[]> sets = Read("sets.txt");
                if (Account()["pro"] != "1" && sets.Count >= 3)
                {
                    throw new FlickrException("an account that is not pro can have only 3 sets");
                }
                string[] set = { (sets.Count + 1).ToString(), title, primaryPhotoId };
                Append("sets.txt", set);
                return NewPhotoset(set);
            }
        }

        public void PhotosetsAddPhoto(string photosetId, string photoId)
        {
            lock (storeLock)
            {
                CheckToken(AuthToken);
                CheckPhoto(photoId);
                List<string[]> sets = Read("sets.txt");
                string[] set = sets.Find(row => row[0] == photosetId);
                if (set == null)
                {
                    throw new FlickrException("Photoset not found: " + photosetId);
                }
                if (set[2].Split(',').Contains(photoId))
                {
                    throw new FlickrException("Photo " + photoId + " is already in set " + photosetId);
                }
                set[2] += "," + photoId;
                Write("sets.txt", sets);
            }
        }

        void CheckToken(string token)
        {
            if (!Read("tokens.txt").Exists(row => row[0] == token))
            {
                throw new FlickrException("Invalid auth token");
            }
        }

        void CheckPhoto(string photoId)
        {
            if (!Read("photos.txt").Exists(row => row[0] == photoId))
            {
                throw new FlickrException("Photo not found: " + photoId);
            }
        }

        Auth NewAuth(string token)
        {
            Dictionary<string, string> account = Account();
            Auth auth = new Auth();
            auth.Token = token;
            auth.User = new User();
            auth.User.UserId = account["userid"];
            auth.User.Username = account["username"];
            return auth;
        }

        static Photoset NewPhotoset(string[] row)
        {
            Photoset set = new Photoset();
            set.PhotosetId = row[0];
            set.Title = row[1];
            return set;
        }

        static string ThisMonth()
        {
            return DateTime.UtcNow.ToString("yyyy-MM", CultureInfo.InvariantCulture);
        }

        Dictionary<string, string> Account()
        {
            string file = Path.Combine(store, "account.txt");
            if (!File.Exists(file))
            {
                File.WriteAllLines(file, new[] { "userid=1", "username=" + Environment.UserName, "pro=0", "uploadlimit=104857600", "buddyicon=" });
            }
            Dictionary<string, string> account = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(file))
            {
                int equals = line.IndexOf('=');
                if (equals > 0)
                {
                    account[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                }
            }
            return account;
        }

        string PhotoFile(string id)
        {
            return Path.Combine(store, "photos", id + ".jpg");
        }

        List<string[]> Read(string name)
        {
            string file = Path.Combine(store, name);
            List<string[]> rows = new List<string[]>();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.Length > 0)
                    {
                        rows.Add(line.Split('\t'));
                    }
                }
            }
            return rows;
        }

        void Write(string name, List<string[]> rows)
        {
            File.WriteAllLines(Path.Combine(store, name), rows.Select(row => string.Join("\t", row)));
        }

        void Append(string name, params string[] row)
        {
            File.AppendAllText(Path.Combine(store, name), string.Join("\t", row) + Environment.NewLine);
        }
    }
}
