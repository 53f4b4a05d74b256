-- Data for the start: one venue, its operator and the pcctv names it uses.
insert into pcctv (id, pcctvname) values ('11', '北京市');
insert into pcctv (id, pcctvname) values ('1101', '市辖区');
insert into pcctv (id, pcctvname) values ('110101', '东城区');
insert into Court (CourtName, CourtType, CourtNumber, BegTime, EndTime, Province, City, Area, CourtAddress, ContactPerson, ContactTel, ContactTel1)
  values ('东城羽毛球馆', '羽毛球', 8, '8:00', '22:00', '11', '1101', '110101', '东直门大街1号', '张经理', '13800000000', '010-64000000');
insert into CourtUsers (CourtID, UserCode, UserPwd) values (1, 'op', '');
