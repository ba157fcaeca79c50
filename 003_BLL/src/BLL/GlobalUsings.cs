global using ClientBLL;
global using ClientConfig = ClientBLL.Config;
global using get_keywords = DataType.get_keywords;
global using send_keywords = DataType.send_keywords;
