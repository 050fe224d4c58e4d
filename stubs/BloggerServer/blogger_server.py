# Stand-in for a Blogger / MetaWeblog XML-RPC weblog server (the "blogger.*" Blogger API calls
# and the "metaWeblog.*" MetaWeblog API calls), which can't be had here. It serves one user on
# 127.0.0.1, keeps the posts of each of that user's blogs in memory, and faults with a text on a
# wrong user name or password, an unknown blog or an unknown post. Uploaded media objects are
# served back by GET at the url newMediaObject answers.
#
# Usage: /usr/bin/python3 blogger_server.py PORT USER PASSWORD BLOGID [BLOGID ...]
# PORT 0 takes a free port. The port is printed first; the API URL is http://127.0.0.1:PORT/RPC2.
import datetime
import sys
from xmlrpc.client import DateTime, Fault
from xmlrpc.server import SimpleXMLRPCRequestHandler, SimpleXMLRPCServer

port, user, password, blog_ids = int(sys.argv[1]), sys.argv[2], sys.argv[3], sys.argv[4:]
media = {}


class Handler(SimpleXMLRPCRequestHandler):
    def do_GET(self):
        if self.path not in media:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header('Content-Type', media[self.path][0])
        self.send_header('Content-Length', str(len(media[self.path][1])))
        self.end_headers()
        self.wfile.write(media[self.path][1])


server = SimpleXMLRPCServer(('127.0.0.1', port), Handler, logRequests=False)
base = 'http://127.0.0.1:%d/' % server.server_address[1]
posts = {}
last_id = [0]


def check(username, pw):
    if username != user or pw != password:
        raise Fault(801, 'Login denied: wrong user name or password.')


def blog(blogid):
    if blogid not in blog_ids:
        raise Fault(802, 'No blog with id "%s".' % blogid)
    return blogid


def post(postid):
    if postid not in posts:
        raise Fault(803, 'No post with id "%s".' % postid)
    return posts[postid]


def add_post(blogid, title, content, publish):
    blog(blogid)
    last_id[0] += 1
    postid = str(last_id[0])
    posts[postid] = {'postid': postid, 'blogid': blogid, 'title': title, 'content': content,
                     'published': bool(publish), 'dateCreated': DateTime(datetime.datetime.now().replace(microsecond=0))}
    return postid


def recent(blogid, count):
    blog(blogid)
    mine = sorted((p for p in posts.values() if p['blogid'] == blogid), key=lambda p: int(p['postid']), reverse=True)
    return mine[:count]


def link(p):
    return base + p['blogid'] + '/' + p['postid'] + '.html'


def as_blogger(p):
    return {'postid': p['postid'], 'userid': user, 'content': p['content'], 'dateCreated': p['dateCreated']}


def as_metaweblog(p):
    return {'postid': p['postid'], 'userid': user, 'title': p['title'], 'description': p['content'],
            'dateCreated': p['dateCreated'], 'link': link(p), 'permaLink': link(p), 'categories': []}


def get_user_info(appkey, username, pw):
    check(username, pw)
    return {'userid': user, 'nickname': user, 'firstname': user, 'lastname': 'Stand-in',
            'email': user + '@127.0.0.1', 'url': base}


def get_users_blogs(appkey, username, pw):
    check(username, pw)
    return [{'blogid': b, 'blogName': 'Blog ' + b, 'url': base + b + '/'} for b in blog_ids]


def new_post(appkey, blogid, username, pw, content, publish):
    check(username, pw)
    return add_post(blogid, '', content, publish)


def edit_post(appkey, postid, username, pw, content, publish):
    check(username, pw)
    p = post(postid)
    p['content'], p['published'] = content, bool(publish)
    return True


def delete_post(appkey, postid, username, pw, publish):
    check(username, pw)
    del posts[post(postid)['postid']]
    return True


def get_recent_posts(appkey, blogid, username, pw, count):
    check(username, pw)
    return [as_blogger(p) for p in recent(blogid, count)]


def mw_new_post(blogid, username, pw, struct, publish):
    check(username, pw)
    return add_post(blogid, struct.get('title', ''), struct.get('description', ''), publish)


def mw_edit_post(postid, username, pw, struct, publish):
    check(username, pw)
    p = post(postid)
    p['title'], p['content'], p['published'] = struct.get('title', ''), struct.get('description', ''), bool(publish)
    return True


def mw_get_post(postid, username, pw):
    check(username, pw)
    return as_metaweblog(post(postid))


def mw_get_recent_posts(blogid, username, pw, count):
    check(username, pw)
    return [as_metaweblog(p) for p in recent(blogid, count)]


def mw_new_media_object(blogid, username, pw, struct):
    check(username, pw)
    path = '/' + blog(blogid) + '/media/' + struct['name']
    media[path] = (struct['type'], struct['bits'].data)
    return {'url': base + path[1:]}


for name, fn in [('blogger.getUserInfo', get_user_info), ('blogger.getUsersBlogs', get_users_blogs),
                 ('blogger.newPost', new_post), ('blogger.editPost', edit_post),
                 ('blogger.deletePost', delete_post), ('blogger.getRecentPosts', get_recent_posts),
                 ('metaWeblog.newPost', mw_new_post), ('metaWeblog.editPost', mw_edit_post),
                 ('metaWeblog.getPost', mw_get_post), ('metaWeblog.getRecentPosts', mw_get_recent_posts),
                 ('metaWeblog.newMediaObject', mw_new_media_object)]:
    server.register_function(fn, name)
print(server.server_address[1], flush=True)
server.serve_forever()
