<html><head><meta charset="utf-8"><title>推荐软件</title></head><body><p>SEO客户端：关键词排名、网站体检、快速收录。</p></body></html>
